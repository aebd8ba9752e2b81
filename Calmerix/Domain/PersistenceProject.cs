using Calmerix.Models;

namespace Calmerix.Domain
{
    /// <summary>
    /// Defines the object responsible to get a Project
    /// using the read from a file.
    /// implementation of persistence pattern
    /// </summary>
    interface PersistenceProject
    {
        /// <summary>
        /// Method that return a new project.
        /// The project is builded from the passing
        /// parameter.
        /// </summary>
        /// <param name="fileName"> Parameter to be used to find project.</param>
        /// <returns> Returns a new project. </returns>
        Project getProject(string fileName);
    };
}
