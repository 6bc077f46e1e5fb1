/*
 * Keeps the sorted list of chat phrases offered to the player. Built-in phrases come from the
 * game-data containers whose key names contain "PDM_", and custom phrases are stored in
 * PlayerPrefs as one comma-separated string. Initialize must run before Insert, CustomPdms or
 * CanAddCustomPDM, because all of them filter against defaultPDMs, which LoadDefaultPDMs fills.
 * Insert keeps memory and storage in step by rewriting the stored string from the in-memory list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface.Views;
using BranoVex.Util.Extension;
using UnityEngine;

namespace BranoVex.Chat
{
    [Singleton]
    public class ServicePDM : InitializeDependency, IServicePDM
    {
        /// <summary>
        /// PlayerPrefs key under which the escaped custom phrases are saved.
        /// </summary>
        const string CUSTOM_PDM = "CustomPDM";
        readonly List<string> PDMs = new List<string>();
        readonly IMappedGameDataManager mappedGameDataManager;
        /// <summary>
        /// Null until Initialize runs, and LINQ Contains on a null array throws, so any filtering
        /// before then fails.
        /// </summary>
        string[] defaultPDMs;

        [Inject]
        public ServicePDM(IMappedGameDataManager mappedGameDataManager)
        {
            this.mappedGameDataManager = mappedGameDataManager;
        }

        public int Count
        {
            get { return PDMs.Count; }
        }

        public void Initialize()
        {
            // Defaults load first so that defaultPDMs is set before LoadCustomPDMs filters against
            // it.
            LoadDefaultPDMs();
            LoadCustomPDMs();
            PDMs.Sort();
        }

        public ReadOnlyCollection<string> RetrieveAll()
        {
            // A read-only view over the live list, so it also shows phrases added by later Insert
            // calls.
            return PDMs.AsReadOnly();
        }

        /// <summary>
        /// Blank entries are skipped. Only entries that differ from the defaults are saved, each
        /// escaped and comma-joined, so the saved list holds custom phrases alone, commas and all.
        /// </summary>
        public void Insert(params string[] pdms)
        {
            foreach (var pdm in pdms)
            {
                pdm.IfNotEmpty(() => PDMs.Add(pdm));
            }
            PDMs.Sort();
            // Rewrites the whole stored list each time, including custom phrases loaded earlier. A
            // phrase such as "hi, all" is stored as "hi%2C%20all", so the later split on commas
            // leaves it in one piece.
            PlayerPrefs.SetString(CUSTOM_PDM,string.Join(",", PDMs.Where(b => !defaultPDMs.Contains(b)).Select(Uri.EscapeDataString).ToArray()));
            PlayerPrefs.Save();
        }

        void LoadCustomPDMs()
        {
            PDMs.AddRange(CustomPdms().ToList());
        }

        public bool CanAddCustomPDM()
        {
            // Counts the stored custom phrases, not the in-memory list, against a cap of 20;
            // Insert itself does not check this cap.
            return CustomPdms().Count() < 20;
        }

        IEnumerable<string> CustomPdms()
        {
            // Re-reads PlayerPrefs each time it is enumerated. An empty stored string splits into
            // one empty entry, which the filter drops, so the result is no phrases.
            return PlayerPrefs.GetString(CUSTOM_PDM, string.Empty).Split(',').Select(Uri.UnescapeDataString).Where(customPDM => !string.IsNullOrEmpty(customPDM) && !defaultPDMs.Contains(customPDM));
        }

        void LoadDefaultPDMs()
        {
            // The query is deferred, so ToArray and AddRange each run it and look up every
            // container twice. A key with no registered container makes GetDataContainer throw.
            IEnumerable<string> textuurs = Enum.GetValues(typeof(GameDataKey)).Cast<GameDataKey>()
                .Where(e => e.ToString().Contains("PDM_"))
                .ToList()
                .Select(e => mappedGameDataManager.GetDataContainer(e).ToString());
            defaultPDMs = textuurs.ToArray();
            PDMs.AddRange(textuurs);
        }
    }
}
