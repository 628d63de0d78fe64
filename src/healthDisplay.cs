/*
 * Mirrors health onto a slider every frame, both starting at 300.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthDisplay : MonoBehaviour
{
    [HideInInspector]
    public float health;
    public Slider healthSlider;

    void Start()
    {
        health = 300;
        healthSlider.value = 300;
    }

    void Update()
    {
        healthSlider.value = health;
    }
}
