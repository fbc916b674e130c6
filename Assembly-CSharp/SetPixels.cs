/*
 * Erases patches of an image under the pointer. While the left button is held, a raycast from this
 * object's camera finds a collider, a 10 by 10 block of that object's Image texture is set to
 * transparent white, and a new sprite is built from the texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPixels : MonoBehaviour
{

    /// <summary>
    /// One colour per pixel of the 10 by 10 block.
    /// </summary>
    private Color[] cols = new Color[100];

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < cols.Length; i++)
        {
            cols[i] = new Color(1, 1, 1, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 screenPosition = Input.mousePosition;
            screenPosition.z = 5;

            Ray ray = GetComponent<Camera>().ScreenPointToRay(screenPosition);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log(hit.point);
                Texture2D new2D = hit.transform.GetComponent<Image>().mainTexture as Texture2D;
                // Hit coordinates are scaled by 25 and 20 into pixel offsets, so a hit at (2, 3)
                // writes from pixel (50, 60); the block is kept inside the texture.
                new2D.SetPixels(Mathf.Clamp((int)(hit.point.x * 25), 0, new2D.width - 10), Mathf.Clamp((int)(hit.point.y * 20), 0, new2D.height - 10), 10, 10, cols);
                new2D.Apply();
                Rect rec = new Rect(0, 0, new2D.width, new2D.height);
                hit.transform.GetComponent<Image>().sprite = Sprite.Create(new2D, rec, new Vector2(0.5f, 0.5f), 100);




            }
        }

    }
}
