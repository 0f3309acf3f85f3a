// Stand-in for the host's ChromatixFramework assembly: the service that the host hands a module
// and its view, the in-memory session store, and loaded images.
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using ChromatixCommon;

namespace ChromatixFramework
{
    /// <summary>
    /// The project's session, where modules keep their values.
    /// </summary>
    public interface ISessionService : IValueStore
    {
    }

    /// <summary>
    /// A session kept in memory: a value is read back under the keys it was set with.
    /// </summary>
    public class SessionStore : ISessionService
    {
        private Dictionary<Tuple<object, object, string, string, string>, object> m_values =
            new Dictionary<Tuple<object, object, string, string, string>, object>();

        public void SetValue<T>(object owner, object context, string moduleName, string setName, string key, T value)
        {
            m_values[Tuple.Create(owner, context, moduleName, setName, key)] = value;
        }

        public T GetValue<T>(object owner, object context, string moduleName, string setName, string key, T defaultValue)
        {
            object value;
            if (m_values.TryGetValue(Tuple.Create(owner, context, moduleName, setName, key), out value))
            {
                return (T)value;
            }
            return defaultValue;
        }
    }

    /// <summary>
    /// What the host serves a module and its view.
    /// </summary>
    public class ChromatixService
    {
        public ChromatixService(ISessionService project)
        {
            ChromatixMain = new ChromatixMain(project);
            ISP = new ISPService();
        }

        public ChromatixMain ChromatixMain { get; private set; }

        public ISPService ISP { get; private set; }
    }

    /// <summary>
    /// The host's main part, which holds the project's session.
    /// </summary>
    public class ChromatixMain
    {
        public ChromatixMain(ISessionService project)
        {
            Project = project;
        }

        public ISessionService Project { get; private set; }
    }

    /// <summary>
    /// The host's image services.
    /// </summary>
    public class ISPService
    {
        /// <summary>
        /// Asks for an image file; null when the dialog is cancelled.
        /// </summary>
        public ChromatixImage loadImage(ISPBlockModule module, ImageFileFormat fileFormat, ImageType type, Parameter region,
                                        bool option1, bool option2, bool option3, ImageDataFormat dataFormat)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = fileFormat + " images (*.raw)|*.raw|All files (*.*)|*.*";
            if (dialog.ShowDialog() != true)
            {
                return null;
            }
            return new ChromatixImage(dialog.FileName);
        }
    }

    /// <summary>
    /// A loaded image file, known by its name.
    /// </summary>
    public class ChromatixImage
    {
        public ChromatixImage(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
