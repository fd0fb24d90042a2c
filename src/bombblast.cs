/*
 * Declares a script class with no fields or methods.
 */
using UnityEngine;

public class bombblast : MonoBehaviour
{
}
