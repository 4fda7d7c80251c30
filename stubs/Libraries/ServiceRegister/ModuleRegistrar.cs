// Stand-in for the ServiceRegister library, which no registry serves.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace ServiceRegister;

/// <summary>
/// Names a module: the assembly whose services the registrar registers.
/// </summary>
public interface IModule;

/// <summary>
/// Registers the class as a singleton under its interfaces, and as itself when registerSelf is true.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class SingletonServiceAttribute : Attribute
{
    public SingletonServiceAttribute(bool registerSelf)
    {
        RegisterSelf = registerSelf;
    }

    public bool RegisterSelf { get; }
}

/// <summary>
/// Registers the services of a module's assembly.
/// </summary>
public static class ModuleRegistrar
{
    public static IServiceCollection AddModule<TModule>(this IServiceCollection services) where TModule : IModule
    {
        foreach (var type in typeof(TModule).Assembly.GetTypes().Where(type => !type.IsAbstract))
        {
            var attribute = type.GetCustomAttribute<SingletonServiceAttribute>();
            if (attribute is null)
            {
                continue;
            }

            foreach (var contract in type.GetInterfaces())
            {
                services.AddSingleton(contract, type);
            }

            if (attribute.RegisterSelf)
            {
                services.AddSingleton(type);
            }
        }

        return services;
    }
}
