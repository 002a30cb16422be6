/*
 * On Awake, sets sorting for the attached renderer. A particle renderer gets a fixed order of 3.
 * Otherwise the Renderer is put on the Component or Dialog sorting layer, with Component winning
 * if both are set, and takes sortingOrderLayer.
 */
using UnityEngine;

public class SetLayerScript : MonoBehaviour {

    public bool component;
    public bool dialog;
    public int sortingOrderLayer;

    public bool render;
    void Awake()
    {

        if (render)
        {
            GetComponent<ParticleRenderer>().sortingOrder = 3;
        }
        else
        {
						         
            var sprite = GetComponent<Renderer>();

            if (component)
            {
                dialog = false;
                sprite.sortingLayerName = "Component";

            }
            else if (dialog)
            {
                component = false;
                sprite.sortingLayerName = "Dialog";
            }

            sprite.sortingOrder = sortingOrderLayer;
        }

    }

}
