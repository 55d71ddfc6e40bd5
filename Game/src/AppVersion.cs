/*
 * Holds the version string that About and the analytics startup both read.
 */
using UnityEngine;

public class AppVersion : MonoBehaviour
{
    public const string Version = "4.7";
    void Start()
    {

    }
}
