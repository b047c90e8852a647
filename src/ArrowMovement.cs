/*
 * Scrolls a texture offset leftward on X or downward on Y, growing with time since the level
 * loaded.
 */
using UnityEngine;

public class ArrowMovement : MonoBehaviour {

    [Tooltip("For Y Axis")]
    public Material mat;
    
    public bool X;
    public bool Y;
    [SerializeField]
    float x =5;

    void Update(){
        if (X){
            // Speed x=5 gives offset -10 after two seconds; X edits this renderer's own material,
            // Y edits the assigned mat.
            gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(-(x) * Time.timeSinceLevelLoad, 0);
            }
        if (Y){
            mat.mainTextureOffset = new Vector2(0, -(x) * Time.timeSinceLevelLoad);
            }
        }
    }
