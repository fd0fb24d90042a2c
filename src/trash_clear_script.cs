/*
 * Holds one static win flag shared by every instance.
 */
using UnityEngine;

public class trash_clear_script : MonoBehaviour
{
    public static bool win;
}
