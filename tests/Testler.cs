/*
 * Runs xUnit tests of the game scripts. The constructor rebuilds the scene with sahne.kur, so each
 * test starts at frame 0 on fresh objects, then steps frames with Scene.Frame and checks
 * positions, velocities, colours, sounds and level requests. Input is put in place before the
 * frame that should see it, because Frame clears it at the end. Tests run one at a time because
 * scene, time, input and application state are static and shared. Most tests run one frame first,
 * so Awake and Start have run before anything is changed.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testler
{
    GameObject player;
    karakter k;

    public Testler()
    {
        sahne.kur();
        player = sahne.bul("Player");
        k = player.GetComponent<karakter>();
    }

    static void kare(int n = 1)
    {
        for (int i = 0; i < n; i++)
            Scene.Frame();
    }

    /// <summary>
    /// Runs frames until the condition holds, giving up after 300, and returns how many it ran; 0
    /// means the condition held at once.
    /// </summary>
    static int bekle(Func<bool> koşul)
    {
        int n = 0;
        while (!koşul() && n < 300)
        {
            kare();
            n++;
        }
        return n;
    }

    /// <summary>
    /// The copy joins the scene at once, but its behaviours start only on the next frame.
    /// </summary>
    GameObject ok(Vector3 yer) => UnityEngine.Object.Instantiate(k.okprefeb, yer, Quaternion.identity);

    [Theory]
    [InlineData(1, 4, true)]
    [InlineData(-1, -4, false)]
    [InlineData(0.05f, 1, false)]
    public void Yürür_ve_döner(float eksen, float ölçek, bool leftRight)
    {
        kare();
        Input.horizontal = eksen;
        kare();
        // Speed 5 times the axis over one 0.02 s step: axis 1 moves 0.1 and axis 0.05 moves 0.005,
        // which the data expect not to flip the scale.
        Assert.Equal(5 * eksen * 0.02f, player.transform.position.x, 5);
        Assert.Equal(ölçek, player.transform.localScale.x);
        Assert.Equal(leftRight, k.LeftRight);
        Assert.Equal(Math.Abs(eksen), player.GetComponent<Animator>().GetFloat("Speed"));
    }

    [Theory]
    [InlineData(30, 10)]
    [InlineData(-30, -10)]
    public void Hız_MaxHız_ile_kesilir(float hız, float kesilen)
    {
        kare();
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(hız, 0);
        kare();
        // A velocity beyond MaxHız 10 in either direction is expected to be clipped to ±10 within
        // one frame.
        Assert.Equal(kesilen, player.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void Yerden_zıplar_havada_zıplamaz()
    {
        Input.keysDown.Add(KeyCode.Space);
        kare();
        // Force 500 added over one 0.02 s step gives 500 × 0.02 = 10. The second press comes with
        // the player off the ground, since Scene.Frame adds no gravity, so it must leave the
        // velocity at 10.
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y, 3);
        kare(3);
        Input.keysDown.Add(KeyCode.Space);
        kare();
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y, 3);
    }

    [Fact]
    public void Ayaklar_zemini_sezer()
    {
        kare(2);
        Assert.True(k.yerdemi);
        Assert.True(player.GetComponent<Animator>().GetBool("Grounded"));
        sahne.bul("Ground").layer = 0;
        // The test expects yerdemi to ignore Ground's layer while Grounded follows it.
        kare(2);
        Assert.True(k.yerdemi);
        Assert.False(player.GetComponent<Animator>().GetBool("Grounded"));
        // Feet then sits at y 2, far outside the ground box, so yerdemi must turn false.
        player.transform.position = new Vector3(0, 3, 0);
        kare();
        Assert.False(k.yerdemi);
    }

    [Theory]
    [InlineData(true, 10, 4)]
    [InlineData(false, -10, -4)]
    public void Ok_atar(bool leftRight, float hız, float ölçek)
    {
        kare();
        k.LeftRight = leftRight;
        Input.keysDown.Add(KeyCode.X);
        kare();
        Assert.True(k.okatış);
        Assert.Equal("atış", player.GetComponent<AudioSource>().played.Single().name);
        var okk = sahne.bul("Ok(Clone)");
        // The arrow copy is expected at the player's position at the end of the firing frame, and
        // moving with velocity ±10 and scale ±4 after the next one.
        Assert.Equal(player.transform.position, okk.transform.position);
        kare();
        Assert.False(k.okatış);
        Assert.Equal(hız, okk.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(ölçek, okk.transform.localScale.x);
        Assert.Contains(okk, Scene.objects);
    }

    [Theory]
    [InlineData("EnemyA")]
    [InlineData("Ground")]
    public void Ok_vurunca_gider(string hedef)
    {
        kare();
        var okk = ok(sahne.bul(hedef).transform.position);
        // The copied arrow overlaps its target on this frame and is expected to be gone by the end
        // of it.
        kare();
        Assert.DoesNotContain(okk, Scene.objects);
    }

    [Fact]
    public void Düşmana_değen_bir_can_yitirir()
    {
        kare();
        sahne.bul("EnemyA").transform.position = player.transform.position;
        // The enemy's box stays on the player, but Contacts sends OnCollisionEnter2D only when
        // contact begins, so only one life is lost.
        kare();
        Assert.Equal(2, k.can);
        Assert.False(sahne.bul("Can3").activeSelf);
        Assert.True(sahne.bul("Can2").activeSelf);
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        // Red through the hit frame and the 7 after it, white one frame later.
        kare(7);
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        kare();
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
        Assert.Equal(2, k.can);
    }

    [Fact]
    public void Son_can_gidince_anamenüye_döner()
    {
        kare();
        k.can = 1;
        sahne.bul("EnemyA").transform.position = player.transform.position;
        // With one life left, the touch requests the level anamenü, and Scene.Frame then removes
        // every object at the end of that frame.
        kare();
        Assert.Equal("anamenü", Application.loadedLevelName);
        Assert.Empty(Scene.objects);
    }

    [Theory]
    [InlineData("EnemyA")]
    [InlineData("EnemyM")]
    [InlineData("EnemyY")]
    [InlineData("EnemyG")]
    [InlineData("EnemyG1")]
    public void Yakın_vuruş_düşmanı(string ad)
    {
        var d = sahne.bul(ad);
        dynamic s = d.GetComponent<MonoBehaviour>();
        float uzak = s.lineOfsite + 1;
        d.transform.position = new Vector3(-3, 0, 0);
        kare();
        // The player is at the origin, so from x -3 the enemy steps toward it by speed 2 × 0.02 =
        // 0.04, reaching -2.96.
        Assert.Equal(-2.96f, d.transform.position.x, 4);
        Assert.Equal(-5, d.transform.localScale.x);
        // One unit beyond lineOfsite, the enemy is expected to stay still and face the other way.
        d.transform.position = new Vector3(uzak, 3, 0);
        kare();
        Assert.Equal(new Vector3(uzak, 3, 0), d.transform.position);
        Assert.Equal(5, d.transform.localScale.x);
        d.SendMessage("OnDrawGizmosSelected");
        Assert.Equal((d.transform.position, uzak - 1, Color.green), Gizmos.sphere);

        ok(d.transform.position);
        kare();
        // One arrow takes can from 40 to 20.
        Assert.Equal(20f, (float)s.can);
        Assert.Equal(Color.red, d.GetComponent<SpriteRenderer>().color);
        Assert.Equal("vuruş", d.GetComponent<AudioSource>().played.Single().name);
        kare(8);
        Assert.Equal(Color.white, d.GetComponent<SpriteRenderer>().color);
        yakınvuruşA.canavarS = 1;
        // After canavarS is set to 1, this second hit is expected to remove the enemy, leave an
        // Efekt copy where it stood and show "2" on the Canavar text.
        ok(d.transform.position);
        kare();
        Assert.DoesNotContain(d, Scene.objects);
        Assert.Equal(d.transform.position, sahne.bul("Efekt(Clone)").transform.position);
        Assert.Equal("2", sahne.bul("Canavar").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Mermi_oyuncunun_yerine_uçar_ve_2_saniyede_gider()
    {
        var mermi = UnityEngine.Object.Instantiate(sahne.bul("Spawner").GetComponent<uzakVuruş>().enemys[0], new Vector3(3, 4, 0), Quaternion.identity);
        kare();
        player.transform.position = new Vector3(-5, 0, 0);
        kare();
        // Aim is taken on the first frame, when the player is still at the origin: (0, 0) − (3, 4)
        // normalized is (−0.6, −0.8), and times speed 3 that gives (−1.8, −2.4). Moving the player
        // afterwards does not change it.
        Assert.Equal(-1.8f, mermi.GetComponent<Rigidbody2D>().velocity.x, 4);
        Assert.Equal(-2.4f, mermi.GetComponent<Rigidbody2D>().velocity.y, 4);
        // The bullet is expected to last 100 frames and be gone on frame 101, when Time.time
        // reaches 100 × 0.02 = 2.0.
        kare(98);
        Assert.Contains(mermi, Scene.objects);
        kare();
        Assert.DoesNotContain(mermi, Scene.objects);
    }

    [Fact]
    public void Atıcı_her_saniye_mermi_doğurur()
    {
        sahne.bul("SpawnPoint").transform.position = new Vector3(7, 3, 0);
        Func<int> mermiler = () => Scene.objects.Count(o => o.name == "Bullet(Clone)");
        // One second is 50 frames of 0.02 s; the ranges leave slack for when the timer starts. The
        // first bullet lives 2 s, so it is still there when the second appears.
        Assert.InRange(bekle(() => mermiler() == 1), 51, 53);
        Assert.Equal(new Vector3(7, 3, 0), sahne.bul("Bullet(Clone)").transform.position);
        Assert.InRange(bekle(() => mermiler() == 2), 50, 53);
    }

    [Fact]
    public void Kamera_oyuncuyu_izler()
    {
        kare();
        player.transform.position = new Vector3(3, 2, 0);
        kare();
        // Player (3, 2) plus the camera's offsets x 2 and y 1 gives (5, 3); z −10 is expected from
        // the camera script.
        Assert.Equal(new Vector3(5, 3, -10), sahne.bul("Main Camera").transform.position);
    }

    [Fact]
    public void Level_düğmesi_leveli_ister()
    {
        kare();
        sahne.bul("Menu").SendMessage("leveller", 3);
        kare();
        Assert.Equal(3, Application.loadedLevel);
        Assert.Empty(Scene.objects);
    }

    [Fact]
    public void Çıkış_düğmesi_oyunu_durdurur()
    {
        kare();
        sahne.bul("Menu").SendMessage("quitGAME");
        kare();
        Assert.False(Application.isPlaying);
        // Quit makes the second Frame return before counting, so frameCount stays 1.
        Assert.Equal(1, Time.frameCount);
    }

    [Fact]
    public void Ses_listesi_uyanır()
    {
        var s = sahne.bul("SoundManager").GetComponent<sesler>();
        kare();
        Assert.True(typeof(deneme).IsSerializable);
        // Awake is expected to store the player's karakter in the private field Thekarakter, read
        // here by reflection.
        Assert.Same(k, typeof(sesler).GetField("Thekarakter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s));
    }
}
