/*
 * Holds materials and textures assigned in the inspector: ten shades for each of five colors, a
 * set of trail materials, and one planet icon per color. On Start, fifty shade materials and then
 * five trail materials are added to MaterialList in a fixed order, so a color group always
 * occupies the same range of indices: 0–9 blue, 10–19 red, 20–29 green, 30–39 purple, 40–49
 * yellow, and 50–54 the trails. Code that reads MaterialList before Start has run finds it empty.
 */
using UnityEngine;
using System.Collections;

public class MaterialWarehouse : MonoBehaviour
{

    /// <summary>
    /// Blue shades fill indices 0–9 of MaterialList. A field left unassigned is still added as a
    /// null entry, which keeps every later index in place.
    /// </summary>
    public Material Blue1;
    public Material Blue2;
    public Material Blue3;
    public Material Blue4;
    public Material Blue5;
    public Material Blue6;
    public Material Blue7;
    public Material Blue8;
    public Material Blue9;
    public Material Blue10;

    public Material Red1;
    public Material Red2;
    public Material Red3;
    public Material Red4;
    public Material Red5;
    public Material Red6;
    public Material Red7;
    public Material Red8;
    public Material Red9;
    public Material Red10;

    public Material Green1;
    public Material Green2;
    public Material Green3;
    public Material Green4;
    public Material Green5;
    public Material Green6;
    public Material Green7;
    public Material Green8;
    public Material Green9;
    public Material Green10;

    public Material Purple1;
    public Material Purple2;
    public Material Purple3;
    public Material Purple4;
    public Material Purple5;
    public Material Purple6;
    public Material Purple7;
    public Material Purple8;
    public Material Purple9;
    public Material Purple10;

    public Material Yellow1;
    public Material Yellow2;
    public Material Yellow3;
    public Material Yellow4;
    public Material Yellow5;
    public Material Yellow6;
    public Material Yellow7;
    public Material Yellow8;
    public Material Yellow9;
    public Material Yellow10;

    /// <summary>
    /// Only these five trail materials go into MaterialList, as its last entries (50–54), in the
    /// same color order as the shade groups.
    /// </summary>
    public Material BlueTrail;
    public Material RedTrail;
    public Material GreenTrail;
    public Material PurpleTrail;
    public Material YellowTrail;

    /// <summary>
    /// The white trail and the Life trails are never added to MaterialList, so they can only be
    /// reached through these fields.
    /// </summary>
    public Material WhiteTrail;
    public Material LifeBlueTrail;
    public Material LifeRedTrail;
    public Material LifeGreenTrail;
    public Material LifePurpleTrail;
    public Material LifeYellowTrail;

    /// <summary>
    /// Icon textures are not collected into any list.
    /// </summary>
    public Texture PlanetIconBlue;
    public Texture PlanetIconRed;
    public Texture PlanetIconGreen;
    public Texture PlanetIconPurple;
    public Texture PlanetIconYellow;

    /// <summary>
    /// ArrayList is untyped, so whoever reads it must cast each entry back to Material. After Start
    /// it holds 55 entries, some of which may be null.
    /// </summary>
    public ArrayList MaterialList = new ArrayList(); // Use this for randomized materials.
    void Start()
    {
        MaterialList.Add(Blue1);
        MaterialList.Add(Blue2);
        MaterialList.Add(Blue3);
        MaterialList.Add(Blue4);
        MaterialList.Add(Blue5);
        MaterialList.Add(Blue6);
        MaterialList.Add(Blue7);
        MaterialList.Add(Blue8);
        MaterialList.Add(Blue9);
        MaterialList.Add(Blue10);

        // Each group follows the previous block of ten. For example, Red3 lands at index 12.
        MaterialList.Add(Red1);
        MaterialList.Add(Red2);
        MaterialList.Add(Red3);
        MaterialList.Add(Red4);
        MaterialList.Add(Red5);
        MaterialList.Add(Red6);
        MaterialList.Add(Red7);
        MaterialList.Add(Red8);
        MaterialList.Add(Red9);
        MaterialList.Add(Red10);

        MaterialList.Add(Green1);
        MaterialList.Add(Green2);
        MaterialList.Add(Green3);
        MaterialList.Add(Green4);
        MaterialList.Add(Green5);
        MaterialList.Add(Green6);
        MaterialList.Add(Green7);
        MaterialList.Add(Green8);
        MaterialList.Add(Green9);
        MaterialList.Add(Green10);

        MaterialList.Add(Purple1);
        MaterialList.Add(Purple2);
        MaterialList.Add(Purple3);
        MaterialList.Add(Purple4);
        MaterialList.Add(Purple5);
        MaterialList.Add(Purple6);
        MaterialList.Add(Purple7);
        MaterialList.Add(Purple8);
        MaterialList.Add(Purple9);
        MaterialList.Add(Purple10);

        MaterialList.Add(Yellow1);
        MaterialList.Add(Yellow2);
        MaterialList.Add(Yellow3);
        MaterialList.Add(Yellow4);
        MaterialList.Add(Yellow5);
        MaterialList.Add(Yellow6);
        MaterialList.Add(Yellow7);
        MaterialList.Add(Yellow8);
        MaterialList.Add(Yellow9);
        MaterialList.Add(Yellow10);

        // Trails are appended after all fifty shades, so a trail's index is 50 plus its color
        // position. GreenTrail, for example, sits at 52.
        MaterialList.Add(BlueTrail);
        MaterialList.Add(RedTrail);
        MaterialList.Add(GreenTrail);
        MaterialList.Add(PurpleTrail);
        MaterialList.Add(YellowTrail);

    }

    void Update()
    {
    }
}
