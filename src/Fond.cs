/*
 * On Awake, resets the main camera viewport to the full screen and stretches this object's sprite
 * so it exactly fills the orthographic camera's view.
 */
using UnityEngine;

public class Fond : MonoBehaviour
{
    void Awake()
    {
        resizeScreen();
    }



    private void resizeScreen()
    {
        Debug.Log("Redimensionnement de la fenetre");
        Camera.main.rect = new Rect(0, 0, 1, 1);
        SpriteRenderer background = GetComponent<SpriteRenderer>();
        if (background == null)
        {
            return;
        }
        // Resetting to one means x and y are set absolutely below, not multiplied onto an earlier
        // scale, and z ends at 1.
        transform.localScale = Vector3.one;

        float width = background.sprite.bounds.size.x;
        float height = background.sprite.bounds.size.y;

        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        // With orthographicSize 5 the view is 10 units tall; on a 1920x1080 screen it is
        // 10/1080*1920 ≈ 17.78 wide, so a 2x1 sprite gets scale x ≈ 8.89 and y = 10.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        Vector3 xWidth = transform.localScale;
        xWidth.x = worldScreenWidth / width;
        xWidth.y = worldScreenHeight / height;
        transform.localScale = xWidth;
    }
}
