/*
 * Turns a MenuButton into an on/off switch. Start caches the renderer and subscribes to the
 * inherited onPress. Each press flips isOn, raises onToggle with the new value, then recolours.
 */
using PlantholderOverhaul.InGameUI;
using UnityEngine;
using UnityEngine.Events;

// Класс-переключатель
public class MenuToggle : MenuButton
{
    public bool isOn = false;
    public Color onColor = Color.green;
    public Color offColor = Color.gray;

    public UnityEvent<bool> onToggle = new UnityEvent<bool>();

    private Renderer targetRenderer;

    private void Start()
    {
        targetRenderer = GetComponent<Renderer>();
        UpdateVisual();
        onPress?.AddListener(OnToggle);
    }

    private void OnToggle(Vector3 point)
    {
        isOn = !isOn;
        // Listeners receive the new state before the colour is updated.
        onToggle?.Invoke(isOn);
        UpdateVisual();
    }

    public void UpdateVisual()
    {
        if (targetRenderer != null)
        {
            targetRenderer.material.color = isOn ? onColor : offColor;
        }
    }
}
