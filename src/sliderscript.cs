/*
 * Exposes the parking progress slider through a static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class sliderscript : MonoBehaviour
{
    // The parking progress bar.
    public Slider mainSlider;

    public static sliderscript svalu;

    void Awake () {
		svalu = this;
	}
}
