/*
 * Static values shared across scenes, defaulting to false, false and 1.
 */
using UnityEngine;

public static class GameConstants {

    public static bool animalPicked= false;
    public static bool soomlaInit=false;
    public static int enviormentNo =1;
}
