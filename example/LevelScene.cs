// The level's scene as the host plays it, for the example and the tests alike: GamePoint on the
// player's car, which also carries the car controller and a box collider, and a camera object
// carrying camerasc, loaded through the engine stand-in (stubs/UnityEngine.cs).
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelScene
{
    public readonly GameObject car;
    public readonly GamePoint game;
    public readonly RCC_CarControllerV3 controller;
    public readonly camerasc view;
    public readonly GameObject[] hidden;
    readonly List<GameObject> inside = new List<GameObject>();

    /// <summary>
    /// Saves the level number and loads the scene anew; the old scene's objects and Invokes go.
    /// </summary>
    public LevelScene(int level)
    {
        PlayerPrefs.SetInt("LevelNumber", level);
        Engine.Unload();
        car = Engine.Create("car", typeof(GamePoint), typeof(RCC_CarControllerV3), typeof(BoxCollider));
        game = car.GetComponent<GamePoint>();
        controller = car.GetComponent<RCC_CarControllerV3>();
        view = Engine.Create("camera", typeof(camerasc)).GetComponent<camerasc>();

        // What GamePoint only shows later starts hidden, as in the level's scene.
        hidden = new[] { game.newrock1, game.parkingloading, game.ridbtn[0], game.cranebtn,
            game.cranepanel, game.crandumm, game.doorbtn, game.water, game.paint, game.clay, game.clay1,
            game.clay3, game.clay4, game.roller, game.rollercam, game.tractor, game.tractorcam,
            game.dummy18lvl1, game.dummy18lvl2, game.lvl18cubes[1], game.lvl18cubes[2], game.towerkrn1,
            game.krncam, game.dummytruck, game.cranecontrol, game.tryBtn, game.nextBtn, game.imageFailed,
            game.imageComplete, view.cameras[1], view.cameras[2] };
        foreach (var later in hidden)
            later.SetActive(false);
        game.EndCanvas.enabled = false;
        Engine.Begin();
    }

    /// <summary>
    /// The car enters a zone with that tag; while it is inside, the zone gets OnTriggerStay each frame.
    /// </summary>
    public void Enter(string tag)
    {
        var zone = Engine.Create(tag + " zone", typeof(BoxCollider));
        zone.tag = tag;
        inside.Add(zone);
        car.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>());
    }

    /// <summary>
    /// The car leaves the zone with that tag; false when it is in no such zone.
    /// </summary>
    public bool Exit(string tag)
    {
        var zone = inside.Find(z => z.tag == tag);
        if (zone == null)
            return false;
        inside.Remove(zone);
        car.SendMessage("OnTriggerExit", zone.GetComponent<Collider>());
        return true;
    }

    public void Hit(string tag)
    {
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(tag) { tag = tag } });
    }

    /// <summary>
    /// Plays the given seconds at 50 frames a second; after each frame's Update, each active zone
    /// that the car is in gets OnTriggerStay.
    /// </summary>
    public void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 50); frame++)
        {
            Engine.Frame(0.02f);
            foreach (var zone in inside.ToArray())
                if (zone.activeSelf)
                    car.SendMessage("OnTriggerStay", zone.GetComponent<Collider>());
        }
    }
}
