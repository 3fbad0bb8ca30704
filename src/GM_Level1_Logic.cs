/*
 * Holds the level's animator, reachable through a static handle set on Awake.
 */
using UnityEngine;

public class GM_Level1_Logic : MonoBehaviour {

    public static GM_Level1_Logic levelControl;
    public Animator thisAnim;

    void Awake () {
        levelControl = this;
    }
}
