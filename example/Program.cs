using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: the host's part that Unity plays. It loads scene 0, then reads one command a line:
// "KEY... [N]" holds the keys for N frames, "wait N" runs N frames, "send OBJECT METHOD" does what a
// UI button or an animation event does. After each it prints what a player would see change.
var loaded = false;
Engine.sceneBuilder = index =>
{
    Console.WriteLine($"scene {index} loaded");
    loaded = true;
    Scenes.Build(index);
};
SceneManager.LoadScene(0);
Engine.Frame();
var seen = Look();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    loaded = false;
    try
    {
        Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
    var now = Look();
    foreach (var (key, what) in now)
        if (!(loaded && key is GameObject) && (!seen.TryGetValue(key, out var was) || was != what)) Console.WriteLine(what);
    foreach (var (key, what) in seen)
        if (!loaded && key is GameObject g && !now.ContainsKey(key)) Console.WriteLine($"{g.name} went away");
    seen = now;
}

static void Run(string[] words)
{
    if (words.Length == 0) return;
    if (words[0] == "wait")
    {
        Engine.Frame(int.Parse(words[1]));
        return;
    }
    if (words[0] == "send")
    {
        if (words.Length != 3) throw new ArgumentException("usage: send OBJECT METHOD");
        (GameObject.Find(words[1]) ?? throw new ArgumentException($"no object {words[1]}")).SendMessage(words[2]);
        Engine.Frame();
        return;
    }
    var counted = int.TryParse(words[^1], out var frames);
    var keys = words.SkipLast(counted ? 1 : 0)
        .Select(w => Enum.TryParse<KeyCode>(w, out var k) && Enum.IsDefined(k) ? k : throw new ArgumentException($"unknown key {w}")).ToArray();
    Engine.Press(keys);
    Engine.Frame(counted ? frames : 1);
    Engine.Release(keys);
    Engine.Frame();
}

// what a player sees: the objects, the texts shown, animator triggers, sounds and where the player is
static Dictionary<object, string> Look()
{
    var look = new Dictionary<object, string>();
    foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
    {
        look[g] = $"{g.name} appeared";
        if (g.GetComponent<Text>() is { text: not "" } text) look[text] = $"{g.name}: \"{text.text}\"";
        if (g.GetComponent<Animator>() is { } anim)
            for (int i = 0; i < anim.triggers.Count; i++) look[(anim, i)] = $"{g.name} animator: {anim.triggers[i]}";
        if (g.GetComponent<AudioSource>() is { } audio)
            for (int i = 0; i < audio.played.Count; i++) look[(audio, i)] = $"{g.name} plays {audio.played[i].name}";
        if (g.tag == "Player") look["player"] = $"player at ({g.transform.position.x:0.00}, {g.transform.position.y:0.00})";
    }
    return look;
}
