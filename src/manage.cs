using UnityEngine;

public class manage : MonoBehaviour
{
    // GamePoint runs its countdown only while tim is set. It is set from the level's start.
    public bool tim;

    void Start()
    {
        tim = true;
    }
}
