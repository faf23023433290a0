/*
 * Builds the game's single scene from code: the player with its arrow prefab, three health icons,
 * a feet trigger and a ground check; the ground on layer 8; the camera; five enemies sharing one
 * effect prefab and counter text; a bullet spawner; the sound list; and the menu. Prefabs are made
 * inactive and taken out of Scene.objects, so frames never run them and only Instantiate brings
 * copies into play. kur clears the scene first, so each call starts a fresh game, as every test
 * relies on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, as the editor would have saved it.
/// </summary>
public static class sahne
{
    public static void kur()
    {
        Scene.Clear();
        var atış = new AudioClip { name = "atış" };
        var vuruş = new AudioClip { name = "vuruş" };

        // Instantiate copies these field values and repoints rb at the copy's own Rigidbody2D; the
        // trigger box makes hits arrive as trigger messages.
        var ok = prefab("Ok", "ok");
        var okhareket = ok.AddComponent<okhareket>();
        okhareket.rb = ok.AddComponent<Rigidbody2D>();
        okhareket.speed = 10;
        okhareket.can = 20;
        kutu(ok, 0.5f, 0.2f).isTrigger = true;

        var player = nesne("Player", 0, 0, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        kutu(player, 1, 2);
        var karakter = player.AddComponent<karakter>();
        karakter.hız = 5;
        karakter.MaxHız = 10;
        karakter.zıplamagücü = 500;
        karakter.check = 0.2f;
        karakter.maxcan = 3;
        karakter.canlar = new[] { nesne("Can1", -8, 5), nesne("Can2", -7, 5), nesne("Can3", -6, 5) };
        // Parented after placing, so the local offset becomes (0, -1) relative to the player at
        // the origin and the check then follows the player one unit below it.
        karakter.groundcehk = nesne("GroundCheck", 0, -1).transform;
        karakter.groundcehk.parent = player.transform;
        // Mask for layer 8, the Ground object's layer; OverlapCircle tests 1 << layer against it,
        // so moving Ground to layer 0 makes the check miss.
        karakter.graound = 1 << 8;
        karakter.okprefeb = ok;
        karakter.sesler = new[] { atış };
        // As a child of the player, Feet shares its root, so Contacts never reports the two
        // touching each other.
        var feet = nesne("Feet", 0, -1);
        feet.transform.parent = player.transform;
        feet.AddComponent<zeminTrigger>();
        kutu(feet, 0.8f, 0.2f).isTrigger = true;

        // Top edge at y -1, where the player's box ends: the gap 1.5 equals the half-heights sum
        // 1.5, and Contacts needs strictly less, so only Feet touches it (0.5 < 0.6).
        var ground = nesne("Ground", 0, -1.5f, "ground");
        ground.layer = 8;
        kutu(ground, 40, 1);

        var kamera = nesne("Main Camera", 0, 0).AddComponent<kameratakip>();
        kamera.x = 2;
        kamera.y = 1;

        // One effect prefab shared by all enemies; its copies are named Efekt(Clone).
        var efekt = prefab("Efekt", "Untagged");
        var canavar = nesne("Canavar", 6, 5).AddComponent<Text>();
        canavar.text = "0";
        düşman<yakınvuruşA>("EnemyA", 6, 8, efekt, vuruş, canavar);
        düşman<YakınVuruşM>("EnemyM", -6, 8, efekt, vuruş, canavar);
        düşman<YakınVuruşY>("EnemyY", 9, 12, efekt, vuruş, canavar);
        düşman<yakınVuruşG>("EnemyG", -10, 12, efekt, vuruş, canavar);
        düşman<YakınVuruşG1>("EnemyG1", 30, 5, efekt, vuruş, canavar);

        var mermi = prefab("Bullet", "enemy");
        mermi.AddComponent<bullet>().speed = 3;
        mermi.AddComponent<Rigidbody2D>();
        kutu(mermi, 0.3f, 0.3f);
        var spawner = nesne("Spawner", 0, 10).AddComponent<uzakVuruş>();
        spawner.enemys = new[] { mermi };
        spawner.spawnPoint = new[] { nesne("SpawnPoint", 0, 10).transform };
        spawner.StartTimebtwSpans = 1;

        nesne("SoundManager", 0, 0).AddComponent<sesler>().sounds = new[]
        {
            new deneme { name = "atış", clip = atış, volum = 1, pitch = 1 },
            new deneme { name = "vuruş", clip = vuruş, volum = 1, pitch = 1 }
        };

        var menu = nesne("Menu", 0, 0);
        menu.AddComponent<levelgit>();
        menu.AddComponent<oyundançık>();
    }

    /// <summary>
    /// First scene object with exactly that name, or null; prefabs are not in Scene.objects, so
    /// they are never found.
    /// </summary>
    public static GameObject bul(string ad) => Scene.objects.Find(o => o.name == ad);

    static GameObject nesne(string ad, float x, float y, string tag = "Untagged")
    {
        var o = new GameObject(ad) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// The GameObject constructor has already added the object to the scene list, so it is removed
    /// here again.
    /// </summary>
    static GameObject prefab(string ad, string tag)
    {
        var o = nesne(ad, 0, 0, tag);
        o.SetActive(false);
        Scene.objects.Remove(o);
        return o;
    }

    static Collider2D kutu(GameObject o, float en, float boy)
    {
        var kutu = o.AddComponent<Collider2D>();
        kutu.size = new Vector2(en, boy);
        return kutu;
    }

    /// <summary>
    /// The fields are assigned through dynamic, so an enemy type lacking one of these names fails
    /// at run time, not at compile time.
    /// </summary>
    static void düşman<T>(string ad, float x, float lineOfsite, GameObject effect, AudioClip ses, Text canavar) where T : MonoBehaviour, new()
    {
        var o = nesne(ad, x, 0, "enemy");
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<AudioSource>();
        kutu(o, 1, 1);
        dynamic d = o.AddComponent<T>();
        d.speed = 2;
        d.lineOfsite = lineOfsite;
        d.can = 40;
        d.effect = effect;
        d.sesler = new[] { ses };
        d.Canavar = canavar;
    }
}
