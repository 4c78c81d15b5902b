/*
 * Declares a survey handler with one parameterless callback, HandleOk.
 */
namespace Monetization.ResultHandlers
{
    public interface ISurveyHandler
    {
        void HandleOk();
    }
}
