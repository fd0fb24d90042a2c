using UnityEngine;

public class camerasc : MonoBehaviour
{
    // The cameras the view switches between, and the index of the one in use.
    public GameObject[] cameras;
    int current;

    public static camerasc ko;

    void Awake () {
		ko = this;
	}

    /// <summary>
    /// Switches the view to the next camera, wrapping at the end.
    /// </summary>
    public void cameracall()
    {
        cameras[current].SetActive(false);
        current = (current + 1) % cameras.Length;
        cameras[current].SetActive(true);
    }
}
