using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one global state: tests run one at a time, each from a clean engine, on the example's scenes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected static int scene = -1; // the scene last loaded

    protected GameTest()
    {
        Engine.Reset();
        Engine.sceneBuilder = index =>
        {
            scene = index;
            Scenes.Build(index);
        };
    }

    // loads a scene with the player at (x, y), as Move.Start reads it, and runs its first frame
    protected static void Load(float x, float y, int index = 1)
    {
        PlayerPrefs.SetFloat("PosX", x);
        PlayerPrefs.SetFloat("PosY", y);
        SceneManager.LoadScene(index);
        // The first frame ends by building the scene; the second sends Start and runs the first
        // updates.
        Engine.Frame(2);
    }

    protected static void Hold(int frames, params KeyCode[] keys)
    {
        Engine.Press(keys);
        Engine.Frame(frames);
        Engine.Release(keys);
        // One frame after the release lets scripts see GetKeyUp before it is cleared.
        Engine.Frame();
    }

    // also finds inactive objects, such as prefabs
    protected static GameObject Obj(string name) => Engine.objects.Find(g => g.name == name);
    protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
    protected static Vector3 PlayerAt => Obj("Player").transform.position;
}
