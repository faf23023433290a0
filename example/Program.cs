/*
 * Builds the scene, then plays it from the command-line arguments. Each argument is an input, a
 * level or quit request, a wait, or select=name, optionally followed by '*' and a repeat count.
 * Each repetition runs one frame through göster, which then prints, headed by the frame number,
 * only what changed since it last printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

sahne.kur();
// Last line printed for each object; an object absent here counts as changed, so it is always
// printed on its first frame.
var gösterilen = new Dictionary<GameObject, string>();
var menu = sahne.bul("Menu");
foreach (var söz in args)
{
    // For example "right*3" gives command "right" and count 3; with no '*' the count stays 1, and
    // a count of 0 or less runs no frame.
    var parça = söz.Split('*');
    int kez = 1, level = 0;
    var seçilen = söz.StartsWith("select=") ? sahne.bul(söz.Substring(7)) : null;
    // Objects convert to bool through the engine's implicit operator, so a select= name that
    // matches nothing leaves seçilen null and the argument is skipped.
    if (parça.Length > 2 || parça.Length == 2 && !int.TryParse(parça[1], out kez)
        || !(parça[0] is "right" or "left" or "space" or "x" or "wait" or "quit" || seçilen
            || parça[0].StartsWith("level=") && int.TryParse(parça[0].Substring(6), out level)))
    {
        Console.WriteLine($"skipped: {söz}");
        continue;
    }
    for (int i = 0; i < kez && Application.isPlaying; i++)
    {
        // Set again on every repetition because Scene.Frame zeroes the axis and clears keys at its
        // end; "wait" only runs a frame.
        Input.horizontal = parça[0] == "right" ? 1 : parça[0] == "left" ? -1 : 0;
        if (parça[0] == "space")
            Input.keysDown.Add(KeyCode.Space);
        if (parça[0] == "x")
            Input.keysDown.Add(KeyCode.X);
        if (parça[0].StartsWith("level="))
            menu.SendMessage("leveller", level);
        if (parça[0] == "quit")
            menu.SendMessage("quitGAME");
        if (seçilen)
        {
            // Gizmos keeps only the last sphere drawn, so an object that draws none prints the
            // previous one.
            seçilen.SendMessage("OnDrawGizmosSelected");
            Console.WriteLine($"{seçilen.name} sphere {Gizmos.sphere.center} radius {Gizmos.sphere.radius} {Gizmos.sphere.color}");
        }
        göster();
    }
}

void göster()
{
    // Taken before the frame so that sounds of objects destroyed during it still print.
    var önce = Scene.objects.ToList();
    var istenen = (Application.loadedLevel, Application.loadedLevelName);
    Scene.Frame();
    var kare = Time.frameCount;
    foreach (var o in gösterilen.Keys.Where(o => !Scene.objects.Contains(o)).ToList())
    {
        Console.WriteLine($"{kare} {o.name} left");
        gösterilen.Remove(o);
    }
    foreach (var o in Scene.objects)
    {
        var satır = $"{o.name} {o.transform.position} scale {o.transform.localScale}";
        var sprite = o.GetComponent<SpriteRenderer>();
        if (sprite && !sprite.color.Equals(Color.white))
            satır += $" {sprite.color}";
        var rb = o.GetComponent<Rigidbody2D>();
        if (rb)
            satır += $" velocity {rb.velocity}";
        var anim = o.GetComponent<Animator>();
        if (anim)
            satır += $" Speed={anim.GetFloat("Speed")} yerde={anim.GetBool("yerde")} Grounded={anim.GetBool("Grounded")} okatış={anim.GetBool("okatış")}";
        var yazı = o.GetComponent<Text>();
        if (yazı)
            satır += $" text {yazı.text}";
        if (!o.activeSelf)
            satır += " hidden";
        if (gösterilen.GetValueOrDefault(o) != satır)
            Console.WriteLine($"{kare} {gösterilen[o] = satır}");
    }
    foreach (var ses in önce.Select(o => o.GetComponent<AudioSource>()).Where(s => s))
    {
        ses.played.ForEach(clip => Console.WriteLine($"{kare} {ses.gameObject.name} plays {clip.name}"));
        ses.played.Clear();
    }
    if ((Application.loadedLevel, Application.loadedLevelName) != istenen)
        Console.WriteLine($"{kare} level {Application.loadedLevelName ?? Application.loadedLevel.ToString()} asked");
    // Once quit, Scene.Frame returns at once and frameCount stays put, so this line repeats the
    // last frame's number.
    if (!Application.isPlaying)
        Console.WriteLine($"{kare} quit");
}
