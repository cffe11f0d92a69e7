/*
 * Builds each named scene from code: Build picks the layout, and Make creates every object, which
 * registers itself with the engine as it is constructed. The menu and cutscene scenes are a few
 * objects with one script each, their slides kept as hidden children. The kitchen creates click
 * targets, inactive prefabs, a held copy of each tool and the sliders, then wires their inspector
 * fields to one another. Build runs at start-up and whenever the engine ends a frame with a scene
 * load pending, after the objects that are not kept have been removed.
 */
using System;
using System.Reflection;
using UnityEngine;
using TMPro;

/// <summary>
/// The game's scenes, built in code with the objects, names and inspector values that the scripts
/// look up; the art is left out.
/// </summary>
public static class Scenes
{
    // The layer of the counter's tools and the soup, the only things CurrentTool's clicks can hit.
    private const int ToolLayer = 8;

    /// <summary>
    /// An unknown name creates nothing and skips the "Loaded" line; when reached through a scene
    /// load, the previous scene's objects are already gone, leaving only the kept ones.
    /// </summary>
    public static void Build(string name)
    {
        switch (name)
        {
            case "MainMenu":
                GameObject music = Make("GameMusic", 0, 0);
                // Play marks the source as playing at once, so "show" reports the music from the
                // first frame.
                music.AddComponent<AudioSource>().Play();
                music.AddComponent<MusicController>();
                Make("Menu", 0, 0).AddComponent<MainMenu>();
                break;
            case "Credits":
                // The credits carry the same MainMenu script as the menu, so the "button" command
                // can call its methods here too.
                Make("Credits", 0, 0).AddComponent<MainMenu>();
                break;
            case "Cutscene1":
                Slides(Make("Cutscene", 0, 0).AddComponent<CutScene1Handler>(), 5);
                break;
            case "WinCutscene":
            // All three endings build the same three-slide object; only the loaded name, printed
            // below, tells them apart.
            case "OkayCutscene":
            case "LoseCutscene":
                Slides(Make("Ending", 0, 0).AddComponent<EndingCutsceneManager>(), 3);
                break;
            case "SampleScene":
                Kitchen();
                break;
            default:
                Console.WriteLine("There is no scene " + name);
                return;
        }
        Console.WriteLine("Loaded scene " + name);
    }

    // An object at a world position, under a parent if one is given.
    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        // SetParent keeps the world position, and the position set next is in world coordinates,
        // so x and y are where the object ends up whatever its parent.
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    // A click target: a box on the given layer.
    private static GameObject Target(string name, float x, float y, float width, float height, int layer, GameObject parent = null)
    {
        GameObject o = Make(name, x, y, parent);
        o.layer = layer;
        // The box is centred on the object: a 2 by 1 box at (7, 3) is hit by any point with x from
        // 6 to 8 and y from 2.5 to 3.5.
        o.AddComponent<Collider2D>().size = new Vector2(width, height);
        return o;
    }

    // Children Slide1 to SlideN, only Slide1 shown.
    private static void Slides(Component owner, int count)
    {
        for (int i = 1; i <= count; i++)
        {
            // Slide1 alone starts active; every later slide is created hidden.
            Make("Slide" + i, 0, 0, owner.gameObject).SetActive(i == 1);
        }
    }

    private static void Kitchen()
    {
        GameObject camera = Make("Main Camera", 0, 0);
        // The camera maps a screen point by adding its own position, so mouse (3, -3) becomes
        // world (3, -3, -10), and the 2D raycast reads only x and y.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<LookAtRecipe>();

        // Covers x from -4.5 to -0.5 and y from -2 to 1, the same centre as the carrot and the
        // bubbles below.
        GameObject soup = Target("Soup", -2.5f, -0.5f, 4, 3, ToolLayer);
        GameObject counter = Make("Counter", 6, -3);
        string[] tools = { "Salt", "Sugar", "Vinegar", "Dill", "Spoon" };
        for (int i = 0; i < tools.Length; i++)
        {
            // Tools sit 1.5 apart at x 3, 4.5, 6, 7.5 and 9 with y -3, so "click 3 -3" lands on
            // Salt; the counter parent does not shift them because Make places in world
            // coordinates.
            Target(tools[i], 3 + 1.5f * i, -3, 1, 1, ToolLayer, counter);
        }

        // Prefabs sit under an inactive holder, so that they neither update nor are found.
        GameObject prefabs = Make("Prefabs", 0, 0);
        prefabs.SetActive(false);
        GameObject bubble = Make("Bubble", 0, 0, prefabs);
        bubble.AddComponent<BubbleGrow>();
        // The bubble keeps activeSelf true and only its holder is off, so Instantiate under an
        // active parent gives an active copy that starts at scale zero.
        bubble.transform.localScale = new Vector3(0, 0, 1);

        GameObject cursor = Make("Current Tool", 0, 0);
        CurrentTool currentTool = cursor.AddComponent<CurrentTool>();
        currentTool.counterObj = counter;
        // The private mask is set by reflection to 1 << 8 = 256, so clicks test only layer 8; if
        // the field is renamed, GetField returns null and this line throws.
        typeof(CurrentTool).GetField("_toolLayer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(currentTool, (LayerMask)(1 << ToolLayer));
        cursor.AddComponent<AudioSource>();
        GameObject[] held = new GameObject[tools.Length];
        for (int i = 0; i < tools.Length; i++)
        {
            // Each held copy shares a name with its counter tool; the counter tools were made
            // earlier, so GameObject.Find by that name returns the counter tool while it is
            // active.
            held[i] = Make(tools[i], 0, 0, cursor);
            held[i].SetActive(false);
            held[i].AddComponent<RotateIngredients>().pot = soup.transform;
            held[i].AddComponent<AudioSource>();
        }
        // held follows the order of tools, so Salt to Dill each get a spawner and the Spoon,
        // held[4], gets none.
        SaltInstantiation salt = held[0].AddComponent<SaltInstantiation>();
        salt.saltFlake = Make("SaltFlake", 0, 0, prefabs);
        salt.currentToolScript = currentTool;
        SugarInstantiation sugar = held[1].AddComponent<SugarInstantiation>();
        sugar.sugarGrain = Make("SugarGrain", 0, 0, prefabs);
        sugar.currentToolScript = currentTool;
        VinegarInstantiation vinegar = held[2].AddComponent<VinegarInstantiation>();
        vinegar.vinegarGlob = Make("VinegarGlob", 0, 0, prefabs);
        vinegar.currentToolScript = currentTool;
        DillInstantiation dill = held[3].AddComponent<DillInstantiation>();
        dill.dillFlake = Make("DillFlake", 0, 0, prefabs);
        dill.currentToolScript = currentTool;

        // Both buttons sit on layer 0, outside the tool mask (256 & 1 is 0), so CurrentTool's
        // clicks pass over them.
        Target("LookRecipeButton", 7, 3, 2, 1, 0);
        // Placed at x 22 with the canvas and its texts, away from the soup.
        Target("BacktoSoupButton", 22, -4, 2, 1, 0);
        GameObject canvas = Make("Canvas", 22, 0);
        string[] recipe = { "SaltText", "SugarText", "VinegarText", "DillText" };
        GameObject[] texts = new GameObject[recipe.Length];
        for (int i = 0; i < recipe.Length; i++)
        {
            // The four recipe texts stack one unit apart, from y 2 down to -1, in the order
            // GameManager's fields are wired below.
            texts[i] = Make(recipe[i], 22, 2 - i, canvas);
            texts[i].AddComponent<TextMeshProUGUI>();
        }

        // Turned 90 degrees, so that moving along its right axis moves it up and down.
        GameObject heat = Make("HeatSlider", -7, 0);
        // Euler(0, 0, 90) turns the right axis from (1, 0, 0) to (0, 1, 0), so "show" prints angle
        // 90 for it.
        heat.transform.rotation = Quaternion.Euler(0, 0, 90);
        HeatSliderMotion heatMotion = heat.AddComponent<HeatSliderMotion>();
        heat.AddComponent<AudioSource>();
        GameObject stove = Make("Stove", -2.5f, -3.5f);
        stove.AddComponent<SpriteRenderer>();
        // The stove's SpriteRenderer is what gives it an alpha value in "show".
        stove.AddComponent<StoveColorChange>().heatSliderMotion = heatMotion;
        Make("QualitySlider", 0, 3.5f).AddComponent<QualitySliderMotion>();
        GameObject time = Make("TimeSlider", 0, 4.5f);
        time.AddComponent<TimeSliderMotion>();
        time.AddComponent<AudioSource>();
        Make("Carrot", -2.5f, -0.5f).AddComponent<CarrotRotation>();

        GameObject bubbles = Make("Bubbles", -2.5f, -0.5f);
        BubbleInstantiate spawner = bubbles.AddComponent<BubbleInstantiate>();
        // The spawner gets the prefab under the inactive holder, and its parent is Bubbles, at the
        // soup's centre.
        spawner.bubble = bubble;
        spawner.parent = bubbles.transform;
        bubbles.AddComponent<AudioSource>();
        Make("Boiling", -2.5f, -0.5f, bubbles).AddComponent<BoilingSound>();

        GameManager manager = Make("GameManager", 0, 0).AddComponent<GameManager>();
        manager.saltTextObj = texts[0];
        manager.sugarTextObj = texts[1];
        manager.vinegarTextObj = texts[2];
        manager.dillTextObj = texts[3];
        manager.heatSliderObj = heat;
        manager.heatSliderMotionScript = heatMotion;

        GameObject pause = Make("PauseMenu", 0, 0);
        // The pause UI starts active, as Make leaves every object.
        pause.AddComponent<PauseMenu>().pauseMenuUI = Make("PauseMenuUI", 0, 0, pause);
    }
}
