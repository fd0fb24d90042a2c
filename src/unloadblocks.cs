/*
 * Holds a single static integer, a, shared by every instance.
 */
using UnityEngine;

public class unloadblocks : MonoBehaviour
{
    public static int a;
}
