using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene with nothing saved and the stand-ins' defaults, taps as a
/// player would, and reads what was printed.
/// </summary>
public abstract class Game
{
    protected Dictionary<string, GameObject> scene;
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        IAPControl.Instance.paid = false;
        Console.SetOut(output);
        scene = Scene.Build();
    }

    protected void Tap(string name, string method, object arg = null) => scene[name].SendMessage(method, arg);

    protected bool Shown(string name) => scene[name].activeSelf;

    protected string Printed => output.ToString();

    protected string Sprite(string name) => scene[name].GetComponent<UnityEngine.UI.Image>().sprite?.name;
}
