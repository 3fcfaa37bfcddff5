using UnityEngine;

public class RouteControlScript : MonoBehaviour {
}
