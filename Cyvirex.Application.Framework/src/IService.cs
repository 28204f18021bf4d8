namespace Cyvirex.Application.Framework
{
    /// <summary>
    /// Marker for the services that ServiceProvider registers and hands out by their interface.
    /// </summary>
    public interface IService
    {
    }
}
