/*
 * Returns the version number stored in the name metadata of the assembly whose code is currently
 * running.
 */
using System;
using System.Reflection;

namespace FendaBex
{
    public static class ProjectInfo
    {
        /// <summary>
        /// Версия сборки приложения
        /// </summary>
        public static Version GetProjectAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
