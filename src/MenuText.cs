/*
 * Wraps a TextMeshPro that CreateText adds before this component, so Awake can find it on the same
 * GameObject. SetText, SetAlignment and SetColor write straight through and are ignored when no
 * TextMeshPro exists.
 */
using PlantholderOverhaul;
using PlantholderOverhaul.InGameUI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MenuText : MonoBehaviour
{
    [SerializeField] private TextMeshPro textMesh;
    
    private void Awake()
    {
        if (textMesh == null)
        {
            textMesh = GetComponent<TextMeshPro>();
        }
    }

    public void SetText(string text)
    {
        if (textMesh != null)
            textMesh.text = text;
    }

    public void SetAlignment(TextAlignmentOptions alignment)
    {
        if (textMesh != null)
            textMesh.alignment = alignment;
    }

    public void SetColor(Color color)
    {
        if (textMesh != null)
            textMesh.color = color;
    }
}
