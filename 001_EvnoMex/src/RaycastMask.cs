/*
 * Lets UI raycasts hit this Image only where its sprite pixel is not fully transparent. Start
 * caches the Image. Each query turns the screen point into a position measured from the rect's
 * bottom-left corner, maps it to a texel inside the sprite's texture region and tests that texel's
 * alpha. Sliced images keep borders at one-to-one scale and stretch the centre; other types scale
 * linearly.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(RectTransform))]
public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter
{
    private Image _image;
    private Sprite _sprite;

    void Start()
    {
        _image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        _sprite = _image.sprite;
        RectTransform rectTransform = transform as RectTransform;
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, sp, eventCamera, out localPos);
        // localPos is relative to the pivot, so adding pivot times size moves the origin to the
        // bottom-left corner; width 100, pivot 0.5 and localPos.x -50 give p.x 0.
        Vector2 p = new Vector2(localPos.x + rectTransform.pivot.x * rectTransform.rect.width, localPos.y + rectTransform.pivot.y * rectTransform.rect.height);
        Rect spriteRect = _sprite.textureRect;
        Rect spriteBoundRect = rectTransform.rect;

        int x = 0, y = 0;

        switch (_image.type)
        {
            case Image.Type.Sliced:
                {
                    Vector4 border = _sprite.border;

                    // Left and bottom borders map texels one-to-one from the near edge, right and
                    // top borders are counted back from the far edge, and the centre is scaled.
                    if (p.x < border.x)
                        x = Mathf.FloorToInt(spriteRect.x + p.x);
                    else if (p.x > spriteBoundRect.width - border.z)
                        x = Mathf.FloorToInt(spriteRect.x + spriteRect.width - (spriteBoundRect.width - p.x));
                    else
                        x = Mathf.FloorToInt(spriteRect.x + border.x + (p.x - border.x) / (spriteBoundRect.width - border.x - border.z) * (spriteRect.width - border.x - border.z));

                    if (p.y < border.y)
                        y = Mathf.FloorToInt(spriteRect.y + p.y);
                    else if (p.y > spriteBoundRect.height - border.w)
                        y = Mathf.FloorToInt(spriteRect.y + spriteRect.height - (spriteBoundRect.height - p.y));
                    else
                        y = Mathf.FloorToInt(spriteRect.y + border.y + ((p.y - border.y) / (spriteBoundRect.height - border.y - border.w) * (spriteRect.height - border.y - border.w)));
                }
                break;
            default:
                // Sprite region x 10 and width 64 on a rect 128 wide: p.x 64 gives floor(10 + 32)
                // = 42.
                x = Mathf.FloorToInt(spriteRect.x + spriteRect.width * p.x / spriteBoundRect.width);
                y = Mathf.FloorToInt(spriteRect.y + ((spriteRect.height * p.y) / spriteBoundRect.height));
                break;
        }

        try
        {
            Color color = _sprite.texture.GetPixel(x, y);
            return color.a > 0;
        }
        catch (UnityException)
        {
            // An unreadable texture makes GetPixel throw; the point then counts as a miss and the
            // component removes itself.
            Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled'");
            Destroy(this);
            return false;
        }
    }
}
