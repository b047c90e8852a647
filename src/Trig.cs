/*
 * Activates the FinalPark object when a collider tagged "Vehicle" enters this trigger.
 */
using UnityEngine;

public class Trig : MonoBehaviour {

    public GameObject FinalPark;

    void OnTriggerEnter (Collider other){
        if (other.gameObject.tag == "Vehicle" )
        {
            FinalPark.SetActive(true);
        }
    }

}
