/*
 * Holds far and near plane materials for assignment; Start performs no work.
 */
using UnityEngine;

public class Water : MonoBehaviour {
    public Material plane_Far;
    public Material plane_Near;

    void Start () {

    }

}
