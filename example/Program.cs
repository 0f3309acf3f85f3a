/*
 * Builds a core parameter with two trigger regions and hands the module a parameter and a service
 * built over an in-memory session store. It then starts the module and shows its first view in a
 * window. Closing the window saves the module's session into that same store and then destroys the
 * view.
 */
using System;
using System.Windows;
using BayerGamma;
using ChromatixCommon;
using ChromatixFramework;

namespace BayerGammaExample
{
    /// <summary>
    /// Does what the host does with the module: loads it, starts it, shows its view and saves its
    /// session when the window closes.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();

            SessionStore project = new SessionStore();
            Parameter core = new Parameter();
            core.AddTriggerRegion();
            core.AddTriggerRegion();
            Parameter moduleParameter = new Parameter();
            // Because CoreParameter is set, moduleParameter.TriggerRegions returns core's two
            // regions, with IDs 1 and 2.
            moduleParameter.CoreParameter = core;

            ISPBlockModule module = (ISPBlockModule)new EntryPoint().GetModule();
            module.ModuleParameter = moduleParameter;
            module.Service = new ChromatixService(project);
            module.Init();

            ChromatixView view = module.OnGetView(0);
            view.Module = module;
            view.Model = module.Model;
            view.Service = module.Service;
            view.OnCreate();

            Window window = new Window();
            window.Title = module.ModuleName;
            window.Content = view;
            window.Closed += delegate
            {
                // The module saves into the same store the service was built around, before the
                // view is destroyed.
                module.OnSessionSaved(project);
                view.OnDestroy();
            };
            // Run shows the window and returns once the application shuts down.
            application.Run(window);
        }
    }
}
