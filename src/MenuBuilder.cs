/*
 * Builds in-game menu pages in code. CreatePage makes a hidden child page with a MenuPage
 * component, and the other factories place cubes or TextMeshPro objects under such a page at given
 * local positions and scales. Button and toggle cubes lose their colliders and keep a URP Lit
 * material only when MenuManager.debugRender is set. Text must go on a page that carries a
 * MenuPage, because each text registers itself there by name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using PlantholderOverhaul;
using PlantholderOverhaul.InGameUI;

public static class MenuBuilder
{
    public static GameObject CreatePage(GameObject menu, string pageName, UnityAction<MenuPage> onUpdate = null)
    {
        GameObject page = new GameObject(pageName);
        page.transform.SetParent(menu.transform, false);
        page.transform.localPosition = Vector3.zero;
        page.transform.localRotation = Quaternion.identity;
        page.transform.localScale    = Vector3.one;

        MenuPage menupage = page.AddComponent<MenuPage>();
        if (onUpdate != null)
        {
            // The closure captures menupage, so the callback gets the page component each time
            // onUpdate fires.
            menupage.onUpdate.AddListener(() => onUpdate(menupage));
        }

        // Pages start hidden, so the caller has to activate a page to show it.
        page.SetActive(false);
        
        return page;
    }

    public static MenuButton CreateButton(
        GameObject page,
        string buttonName,
        Vector3 localPos,
        Vector3 size,
        Color color,
        System.Action<MenuButton> onCreated = null)
    {
        GameObject buttonObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
        buttonObj.name = buttonName;
        buttonObj.transform.SetParent(page.transform, false);
        buttonObj.transform.localPosition = localPos;
        buttonObj.transform.localRotation = Quaternion.identity;
        buttonObj.transform.localScale = size;

        // DestroyImmediate removes the collider at once rather than at the end of the frame, so
        // the returned button never carries a collider.
        Object.DestroyImmediate(buttonObj.GetComponent<Collider>());

        Renderer r = buttonObj.GetComponent<Renderer>();
        r.material = new Material(Shader.Find("Universal Render Pipeline/Lit"));
        r.material.color = color;
        
        // Without debugRender the renderer is queued for destruction, which leaves the cube
        // invisible; the material and colour set above only show in debug mode.
        if (!MenuManager.debugRender)
            Object.Destroy(r);

        MenuButton button = buttonObj.AddComponent<MenuButton>();
        // onCreated runs after MenuButton is attached, so the caller can wire listeners before the
        // button is returned.
        onCreated?.Invoke(button);

        return button;
    }
    
    public static MenuText CreateText(
        GameObject page,
        string textName,
        Vector3 localPos,
        string content,
        Color color,
        TextAlignmentOptions alignment,
        float fontSize = 10f,
        float scale = 0.1f)
    {        
        // The scale is applied evenly: the default 0.1 gives a size of (0.1, 0.1, 0.1).
        return CreateText(
            page,
            textName,
            localPos,
            Vector3.one * scale,
            content,
            color,
            alignment,
            fontSize);
    }

    public static MenuText CreateText(
        GameObject page,
        string textName,
        Vector3 localPos,
        Vector3 size,
        string content,
        Color color,
        TextAlignmentOptions alignment,
        float fontSize = 10f)
    {
        GameObject textObj = new GameObject(textName);
        textObj.transform.SetParent(page.transform, false);
        textObj.transform.localPosition = localPos;
        textObj.transform.localRotation = Quaternion.identity;
        textObj.transform.localScale = size;

        TextMeshPro tmp = textObj.AddComponent<TextMeshPro>();
        tmp.text = content;
        tmp.color = color;
        tmp.alignment = alignment;
        tmp.fontSize = fontSize;
        tmp.font = Plugin.Font;
        tmp.outlineWidth = 0.05f;
        tmp.lineSpacing = -20f;
		tmp.textWrappingMode = TextWrappingModes.Normal;

        MenuText menutext = textObj.AddComponent<MenuText>();
        // Registers the text on the page's MenuPage under textName. If the page has no MenuPage,
        // GetComponent returns null and this line throws a NullReferenceException.
        page.GetComponent<MenuPage>().texts[textName] = menutext;
        return menutext;
    }

    public static MenuToggle CreateToggle(
        GameObject page, 
        string toggleName, 
        Vector3 localPos, 
        Vector3 size,
        Color offColor, 
        Color onColor, 
        bool defaultValue = false,
        System.Action<MenuToggle> onCreated = null)
    {
        GameObject toggleObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
        toggleObj.name = toggleName;
        toggleObj.transform.SetParent(page.transform, false);
        toggleObj.transform.localPosition = localPos;
        toggleObj.transform.localRotation = Quaternion.identity;
        toggleObj.transform.localScale = size;

        Object.DestroyImmediate(toggleObj.GetComponent<Collider>());

        Renderer r = toggleObj.GetComponent<Renderer>();
        // Unlike CreateButton, no colour is set here; the toggle's UpdateVisual picks onColor or
        // offColor.
        r.material = new Material(Shader.Find("Universal Render Pipeline/Lit"));
        
        if (!MenuManager.debugRender)
            Object.Destroy(r);

        MenuToggle toggle = toggleObj.AddComponent<MenuToggle>();
        toggle.offColor = offColor;
        toggle.onColor = onColor;
        toggle.isOn = defaultValue;
        // Start has not yet run to cache the renderer, so this call paints nothing; the colour is
        // applied when Start calls UpdateVisual.
        toggle.UpdateVisual();

        onCreated?.Invoke(toggle);

        return toggle;
    }
}
