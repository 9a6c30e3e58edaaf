/*
 * Makes the Image on the same object blink by flipping its alpha between fully opaque and fully
 * transparent every half second, starting as soon as Start runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
public class BlinkingImage : MonoBehaviour
{
    Image image;
    private static Dictionary<String, int> bd;
    
    
    
    private void Start()
    {
        image = GetComponent<Image>();
        StartBlinking();
    }
    IEnumerator Blink()
    {
        while (true)
        {
            // The alpha is matched by its string form, so only exact 0 and 1 are handled, and each
            // match flips it to the other value before a 0.5 second wait.
            switch (image.color.a.ToString())
            {
                case "0":
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
                    yield return new WaitForSeconds(.5f);
                    break;
                case "1":
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                    yield return new WaitForSeconds(.5f);
                    break;
            }
        }
    }
    void StartBlinking()
    {
        // Stopping first means a repeated call never leaves two blink loops running on the same
        // image.
        StopAllCoroutines();
        StartCoroutine("Blink");
    }
    void StopBlinking()
    {
        StopAllCoroutines();
    }

}
