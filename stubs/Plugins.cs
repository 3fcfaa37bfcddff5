// Stand-ins for two plug-ins that can't be had here: SWS's splineMove (walks a character along a path;
// the host moves the passengers) and EVP's VehicleController (vehicle physics; reset stands it upright).
using UnityEngine;

namespace SWS {
    public class splineMove : MonoBehaviour { }
}

namespace EVP {
    public class VehicleController : MonoBehaviour {
        public void ResetVehicle() { transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0); }
    }
}
