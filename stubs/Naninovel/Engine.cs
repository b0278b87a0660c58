// Stand-in for Naninovel's engine (not here): the Engine with its one service, the custom variables that game
// scripts set with @set, and the Commands namespace.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Naninovel
{
    public static class Engine
    {
        private static List<object> services;

        public static void Initialize()
        {
            services = new List<object> { new CustomVariableManager() };
        }

        // Null before Initialize, as the scripts expect of an engine not yet started.
        public static TService GetService<TService>() where TService : class => services?.OfType<TService>().FirstOrDefault();
    }

    public interface ICustomVariableManager
    {
        bool TryGetVariableValue<TValue>(string name, out TValue value);
        void SetVariableValue(string name, string value);
    }

    public class CustomVariableManager : ICustomVariableManager
    {
        private readonly Dictionary<string, string> variables = new Dictionary<string, string>();

        public void SetVariableValue(string name, string value) => variables[name] = value;

        public bool TryGetVariableValue<TValue>(string name, out TValue value)
        {
            value = default;
            if (!variables.TryGetValue(name, out var text)) return false;
            try
            {
                value = (TValue)Convert.ChangeType(text, typeof(TValue), CultureInfo.InvariantCulture);
                return true;
            }
            catch (SystemException)
            {
                return false;
            }
        }
    }
}

namespace Naninovel.Commands
{
    public abstract class Command
    {
    }
}
