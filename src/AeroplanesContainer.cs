using System;
using UnityEngine;

/// <summary>
/// The scene's list of aeroplanes: the menu, the garage and gameplay index Aeroplanes by the saved
/// aeroplane index (PlayerPrefsHelper.getAeroplane), so each entry keeps its position. The menu
/// and the gameplay scene each hold one.
/// </summary>
public class AeroplanesContainer : MonoBehaviour
{
    public Aeroplane[] Aeroplanes;
}

/// <summary>
/// One aeroplane: its store and spec values, its mission categories, its models and camera
/// placement. isLocked, isActive, isRecommended and isInTempList are set at run time by the garage
/// scripts; the rest comes from the scene.
/// </summary>
[Serializable]
public class Aeroplane
{
    public string Name;
    // Shown as the plane's type in the garage specs.
    public string Type;

    [Header("Price")]
    public int Coins;
    public int Gold;

    [Header("State")]
    public bool isLocked;
    // Allowed for the current mission (GaragePlaneManagement); the shown plane is also set active.
    public bool isActive;
    public bool isRecommended;
    public bool isInTempList;

    [Header("Categories")]
    public bool isSPL;        // single piston, land
    public bool isSWL;        // single piston, water (amphibian)
    public bool isStunt;
    public bool isPassenger;
    public bool isCargo;
    public bool isFighter;

    // The four bars are 0 to 100; the garage shows each as stat / 100.
    [Header("Specs")]
    public int EnginePower;
    public int Speed;
    public int Handling;
    public int Braking;
    public int Seats;
    public int Weight;        // Kg
    public int Fuel;          // Gal
    // Turns the plane's forward speed into the km/h shown and tested in gameplay.
    public float speedMultiplier = 1f;

    [Header("Models")]
    public Sprite planeSprite;
    // The model shown in the menu and garage.
    public GameObject UIObject;
    // The prefab flown in gameplay.
    public GameObject GamePlayObject;

    [Header("Camera")]
    // Where the garage camera eases to while this plane is in the middle.
    public Vector3 m_CameraPosition;
    public float minCameraDistance = 2f;
    public float GamePlayCameraHeight = 1f;
    public float GamePlayCameraDistance = 5f;
    public float GamePlayCameraAngle = 20f;
}
