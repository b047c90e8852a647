/*
 * A bare component holding the endPosition flag that the example prints.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {

    public bool endPosition;
}
