/*
 * A sound entry edited in the inspector: a clip with volume, pitch and loop settings, plus a
 * hidden AudioSource slot.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;


[Serializable]
public class deneme
{ 
    public string name;

    public AudioClip clip;

    [Range(0, 1)]
    public float volum;
    [Range(.1f, 3)]
    public float pitch;
    [HideInInspector]
    public AudioSource source;
    public bool loop;
}
