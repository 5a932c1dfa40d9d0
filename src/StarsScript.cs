using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mission button's three star images and the sprites they take: MissionConfig lights one star
/// per objective rule, and a locked mission shows only the middle one, as a lock.
/// </summary>
[Serializable]
public class StarsScript
{
    public Image Star1;
    public Image Star2;
    public Image Star3;
    public Sprite m_ActiveStar;
    public Sprite m_DisabledStar;
    public Sprite Lock;
}
