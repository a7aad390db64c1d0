/*
 * A MenuButton that also shows text. Awake falls back to a TextMeshPro on the same GameObject when
 * none was assigned in the Inspector. Each setter does nothing if no TextMeshPro was found.
 */
using PlantholderOverhaul;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using PlantholderOverhaul.InGameUI;

public class MenuClickableText : MenuButton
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
