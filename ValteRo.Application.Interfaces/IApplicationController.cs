/*
 * Declares the single operation the host calls to end the application and close its store.
 */
namespace ValteRo.Application.Interfaces
{
    public interface IApplicationController
    {
        void Terminate();
    }
}
