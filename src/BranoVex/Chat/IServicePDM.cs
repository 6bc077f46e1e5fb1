using CmnTools.Suice;
using System.Collections.ObjectModel;

namespace BranoVex.Chat
{
    /// <summary>
    /// PDM service
    /// </summary>
    [ImplementedBy(typeof(ServicePDM))]
    public interface IServicePDM
    {
        /// <summary>
        /// Size of the PDM List
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Retrieve all PDMs stored
        /// </summary>
        /// <returns>The array of stored PDM</returns>
        ReadOnlyCollection<string> RetrieveAll();

        /// <summary>
        /// Insert a list of pdm into the currently stored list
        /// </summary>
        /// <param name="pdms"> list of pdm </param>
        void Insert(params string[] pdms);

        /// <summary>
        /// If the list has available spots to add a custom PDM
        /// </summary>
        bool CanAddCustomPDM();
    }
}
