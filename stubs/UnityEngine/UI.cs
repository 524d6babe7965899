// Stands in for the Unity engine: the UI button and the pointer events of its event system.

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Image image = new Image();
    }

    public class Image
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
