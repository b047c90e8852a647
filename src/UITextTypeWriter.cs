/*
 * Reveals a Text component's starting content one character at a time, clearing it in Awake and
 * replaying it from story.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour 
{
    public Text txt;
    public string story;

    void Awake()
    {
        txt = GetComponent<Text>();
        story = txt.text;
        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }

    IEnumerator PlayText() 
    {
        foreach (char c in story) 
        {
            txt.text += c;
            // At 0.125 s per character, a 40-character story takes five seconds to appear.
            yield return new WaitForSeconds(0.125f);
        }
    }
}
