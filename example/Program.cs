// The start: does Unity's part. It builds the game's scene in code, as the scene file would,
// sends Awake and Start, then takes each line of standard input as one button click.
using System;
using UnityEngine;

public static class Program
{
    // The scene's objects, in the order Unity starts them: Audio, Llama A, Llama B, Game, Menu.
    public static GameObject[] BuildScene()
    {
        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        AudioController ac = audio.AddComponent<AudioController>();
        // Blank placeholder clips: LlamaControllerB's words go up to 5.
        ac.clipsA = new AudioClip[6];
        for (int i = 0; i < ac.clipsA.Length; i++)
            ac.clipsA[i] = new AudioClip { name = "clip" + i };

        GameObject game = new GameObject("Game");
        GameController gc = game.AddComponent<GameController>();
        gc.llamas = new LlamaController[] { Llama<LlamaControllerA>("Llama A"), Llama<LlamaControllerB>("Llama B") };
        gc.ac = ac;
        gc.maxDifficulty = 3;
        game.AddComponent<SceneController>();

        GameObject menu = new GameObject("Menu");
        menu.AddComponent<LoadScreenOnClick>();

        GameObject[] scene = { audio, gc.llamas[0].llama, gc.llamas[1].llama, game, menu };
        foreach (GameObject o in scene)
            o.SendMessage("Awake");
        foreach (GameObject o in scene)
            o.SendMessage("Start");
        return scene;
    }

    private static LlamaController Llama<T>(string name) where T : LlamaController, new()
    {
        GameObject o = new GameObject(name);
        o.AddComponent<Animator>();
        T llama = o.AddComponent<T>();
        llama.llama = o;
        llama.happiness = 0;
        llama.maxHappiness = 2;
        return llama;
    }

    // `0`, `1`, `2`: the action buttons; `llama N`, `menu N`, `scene N`: the other buttons.
    // A line that names no button is no click.
    public static void Click(GameObject[] scene, string line)
    {
        GameController gc = scene[3].GetComponent<GameController>();
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n;
        if (words.Length == 1 && int.TryParse(words[0], out n) && n >= 0 && n < 3)
            gc.ActionButtonClicked(n);
        else if (words.Length != 2 || !int.TryParse(words[1], out n))
            return;
        else if (words[0] == "llama" && n >= 0 && n < gc.llamas.Length)
            gc.SelectLlama(n);
        else if (words[0] == "menu")
            scene[4].GetComponent<LoadScreenOnClick>().LoadByIndex(n);
        else if (words[0] == "scene")
            scene[3].GetComponent<SceneController>().LoadByIndex(n);
    }

    public static void Main()
    {
        GameObject[] scene = BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
            Click(scene, line);
    }
}
