namespace CYVITIX.AIProcessor.Contract.Services;

/// <summary>
/// Service for loading and managing form definitions
/// </summary>
public interface IFormRepository
{
    /// <summary>
    /// Gets the form definition JSON for a specific form type
    /// </summary>
    /// <param name="formType">The form type</param>
    /// <returns>JSON string of the form definition</returns>
    string GetFormDefinition(string formType);

    /// <summary>
    /// Gets all available form types
    /// </summary>
    /// <returns>Array of form type names</returns>
    string[] GetAvailableFormTypes();

    /// <summary>
    /// Checks if a form type exists
    /// </summary>
    /// <param name="formType">The form type to check</param>
    /// <returns>True if the form type exists</returns>
    bool FormTypeExists(string formType);
}
