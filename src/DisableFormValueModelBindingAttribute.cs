/*
 * A filter attribute for controllers or actions that removes the form, form-file and jQuery-form
 * value provider factories before model binding, so binding does not read those sources.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class DisableFormValueModelBindingAttribute : Attribute, IResourceFilter
{
    public void OnResourceExecuting(ResourceExecutingContext context)
    {
        var factories = context.ValueProviderFactories;

        factories.RemoveType<FormValueProviderFactory>();
        factories.RemoveType<FormFileValueProviderFactory>();
        factories.RemoveType<JQueryFormValueProviderFactory>();
    }

    /// <summary>
    /// Nothing is done after the action runs.
    /// </summary>
    public void OnResourceExecuted(ResourceExecutedContext context)
    {
    }
}
