namespace LanleVan.Framework.InputManagement
{
    public class InputManager
    {
        public enum InputType
        {
            Invalid,
            Mouse,
            MultiTouch
        }
    }
}
