/*
 * Draws a left-anchored progress bar by creating a child Image in Awake and resizing it whenever
 * progress changes. While the filled width is at least the sprite's own width, the image is sliced
 * and stretched to that width. Below that width it becomes a horizontal fill of sprite width, so
 * the bar never shrinks under the sprite's size. The colour is color, or the last override whose
 * threshold progress has reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftSlicedProgressBar : MonoBehaviour
{
    [System.Serializable]
    public class ColorOverride
    {
        [Range(0, 1)]
        public float progress;
        public Color color;
    }

    public Sprite sprite;
    public Color color;
    public ColorOverride[] colorOverrides;

    [SerializeField]
    [Range(0, 1)]
    private float m_Progress = 1;
    public float progress
    {
        get
        {
            return m_Progress;
        }
        set
        {
            // The value is clamped to 0..1 and only redraws when it changes and the image exists.
            // Before Awake the value is just stored, and Awake draws it.
            var val = Mathf.Clamp01(value);
            if (m_Progress != val)
            {
                m_Progress = val;
                if (image != null)
                {
                    UpdateBarImage();
                }
            }
        }
    }

    private Image image;

    private void Awake()
    {
        GameObject imgObject = new GameObject("BarImage");

        var rt = imgObject.AddComponent<RectTransform>();
        // The bar is anchored to the left edge and stretches to full height. With a sizeDelta
        // height of 0 it matches the parent's height, and only its width is set.
        rt.anchorMax = new Vector2(0f, 1f);
        rt.anchorMin = new Vector2(0f, 0f);
        rt.pivot = new Vector2(0f, 0f);
        rt.anchoredPosition = new Vector2(0f, 0f);

        rt.SetParent(transform, false);

        image = imgObject.AddComponent<Image>();
        image.sprite = sprite;
        image.color = color;
        image.fillMethod = Image.FillMethod.Horizontal;
        image.fillOrigin = (int)Image.OriginHorizontal.Left;

        UpdateBarImage();
    }

    void UpdateBarImage()
    {
        RectTransform rt = (RectTransform)transform;
        float containedWidth = rt.rect.width * m_Progress;
        float spriteWidth = sprite.rect.width;

        RectTransform barRT = image.rectTransform;
        image.color = color;
        if (colorOverrides != null && colorOverrides.Length > 0)
        {
            foreach (var each in colorOverrides)
            {
                // Overrides are checked in array order and a later match wins, so with ascending
                // thresholds the highest one reached applies.
                if (m_Progress >= each.progress)
                {
                    image.color = each.color;
                }
            }
        }
        
        // For example, with a parent 200 wide and a sprite 40 wide: at progress 0.1,
        // containedWidth is 20 < 40, so the bar is 40 wide with fill 0.5. At progress 0.5 it is
        // sliced at 100 wide.
        if (containedWidth < spriteWidth)
        {
            image.type = Image.Type.Filled;
            barRT.sizeDelta = new Vector2(spriteWidth, 0f);
            image.fillAmount = Mathf.InverseLerp(0, spriteWidth, containedWidth);
        }
        else
        {
            image.type = Image.Type.Sliced;
            barRT.sizeDelta = new Vector2(containedWidth, 0f);
        }
    }

    public Image ProgressBar
    {
        get
        {
            return image;
        }
    }
}
