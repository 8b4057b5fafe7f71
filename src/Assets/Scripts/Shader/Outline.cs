/*
 * Builds a child named Outline at start. The child has a SpriteRenderer copying this sprite with
 * outlineMaterial, a BoxCollider2D, and an Interaction that shows the copy only while the player
 * is near. action exposes that Interaction.
 */
using UnityEngine;

public class Outline : MonoBehaviour
{
    [SerializeField]
    internal Material outlineMaterial;

    Transform m_transform;
    internal SpriteRenderer m_sp;
    SpriteRenderer outline_sp;
    internal Interaction action;
    void Start()
    {
        m_sp = GetComponent<SpriteRenderer>();
        m_transform = GetComponent<Transform>();

        GameObject outline = new GameObject("Outline");
        outline.transform.SetParent(m_transform);
        outline.AddComponent<SpriteRenderer>();
        outline.AddComponent<BoxCollider2D>();
        outline.transform.position = m_transform.position;
        // Finds the child by name, which returns the first child called Outline.
        outline_sp = transform.Find("Outline").GetComponent<SpriteRenderer>();

        outline_sp.material = outlineMaterial;       
        outline_sp.sprite = m_sp.sprite;
        // Interaction.Start runs later and sets the order to 1 and hides the renderer, so this 0
        // lasts only until then.
        outline_sp.sortingOrder = 0;
        // Added last, because Interaction.Start reads the renderer and collider through
        // GetComponent.
        outline.AddComponent<Interaction>();

        action = outline.GetComponent<Interaction>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
