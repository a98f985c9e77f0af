namespace ControllerApi
{
    /// <summary>
    /// Holder of the API connection; the controller keeps a field of this type (GlobalApplicationConfigClass).
    /// </summary>
    public class ControllerApiClass
    {
    }
}
