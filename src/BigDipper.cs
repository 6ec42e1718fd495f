using UnityEngine;
using System.Collections;
public class BigDipper : MonoBehaviour
{
    /// <summary>
    /// The list starts empty and is never filled by this class.
    /// </summary>
    public ArrayList constellationList = new ArrayList();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
