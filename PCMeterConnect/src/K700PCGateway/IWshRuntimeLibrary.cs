/*
 * Reaches Windows Script Host's shell object by late binding, so shortcuts can be made without a
 * COM type library reference. WshShellClass creates the COM object from its ProgID. CreateShortcut
 * calls the COM method by name and wraps the result in WshShortcut, whose properties and Save
 * forward each get, set or call to that object by member name through reflection. Property changes
 * reach the shortcut file only when Save is called.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// The members of Windows Script Host's shell object that the program calls.
    /// </summary>
    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    /// <summary>
    /// Windows Script Host's "WScript.Shell" COM object, reached by late binding. Where it is not
    /// registered (no Windows) the constructor throws a COMException.
    /// </summary>
    public class WshShellClass : WshShell
    {
        private readonly object shell;

        public WshShellClass()
        {
            // This overload of GetTypeFromProgID returns null instead of throwing when the ProgID
            // is not registered, hence the explicit check.
            Type type = Type.GetTypeFromProgID("WScript.Shell");
            if (type == null)
                throw new COMException("WScript.Shell is not registered");
            shell = Activator.CreateInstance(type);
        }

        public object CreateShortcut(string pathLink)
        {
            // The wrapper is returned as object, so callers must cast it to IWshShortcut to reach
            // its members.
            return new WshShortcut(shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { pathLink }));
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly object shortcut;

        internal WshShortcut(object shortcut)
        {
            this.shortcut = shortcut;
        }

        /// <summary>
        /// Reflection on a COM object's runtime type dispatches by member name, so a misspelled
        /// name fails only at run time.
        /// </summary>
        private object Get(string name)
        {
            return shortcut.GetType().InvokeMember(name, BindingFlags.GetProperty, null, shortcut, null);
        }

        private void Set(string name, object value)
        {
            shortcut.GetType().InvokeMember(name, BindingFlags.SetProperty, null, shortcut, new object[] { value });
        }

        public string TargetPath { get { return (string)Get("TargetPath"); } set { Set("TargetPath", value); } }
        public string WorkingDirectory { get { return (string)Get("WorkingDirectory"); } set { Set("WorkingDirectory", value); } }
        public int WindowStyle { get { return (int)Get("WindowStyle"); } set { Set("WindowStyle", value); } }
        public string Description { get { return (string)Get("Description"); } set { Set("Description", value); } }
        public string IconLocation { get { return (string)Get("IconLocation"); } set { Set("IconLocation", value); } }

        public void Save()
        {
            shortcut.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, shortcut, null);
        }
    }
}
