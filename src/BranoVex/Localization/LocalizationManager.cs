using System.Globalization;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Localization
{
	[Singleton]
	public class LocalizationManager : InitializeDependency, ILocalizationManager
	{
		/// <summary>
		/// Initialize always starts in this language, and SetLocalization can switch it later.
		/// </summary>
		const LocalizationType DEFAULT_LOCALIZATION = LocalizationType.en;

		private readonly IMappedGameDataManager mappedGameDataManager;
		private readonly MappedDataContainerFactory mappedDataContainerFactory = new MappedDataContainerFactory();

		[Inject]
		public LocalizationManager(IMappedGameDataManager mappedGameDataManager)
		{
			this.mappedGameDataManager = mappedGameDataManager;
		}
		
		public void Initialize()
		{
			SetLocalization(DEFAULT_LOCALIZATION);
		}

		public void SetLocalization(LocalizationType localizationType)
		{
			// The language is switched first, then every localized value is registered again under
			// the new language.
			LanguageManager.Instance.SetDefaultLanguage(localizationType.ToString());
			RegisterLocalizedValues();
		}

		private void RegisterLocalizedValues()
		{
			foreach (var keyPair in LanguageManager.Instance.GetLocalizedObjectDataBase())
			{
				mappedGameDataManager.RegisterDataContainer(mappedDataContainerFactory.CreateMappedDataContainer(keyPair.Key, keyPair.Value));
			}
		}

		/// <summary>
		/// Return localized instance of int from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public int GetLocalizedInt(GameDataKey key)
		{
			// Parsing uses the current culture and throws if the text is missing or not an
			// integer. The same holds for the long getter; the float and double getters parse
			// with the invariant culture.
			return int.Parse(LanguageManager.Instance.GetTextValue(key.ToString()));
		}

		/// <summary>
		/// Return localized instance of long from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public long GetLocalizedLong(GameDataKey key)
		{
			return long.Parse(LanguageManager.Instance.GetTextValue(key.ToString()));
		}

		/// <summary>
		/// Return localized instance of float from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public float GetLocalizedFloat(GameDataKey key)
		{
			return float.Parse(LanguageManager.Instance.GetTextValue(key.ToString()), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Return localized instance of double from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public double GetLocalizedDouble(GameDataKey key)
		{
			return double.Parse(LanguageManager.Instance.GetTextValue(key.ToString()), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Return localized instance of string from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public string GetLocalizedString(GameDataKey key)
		{
			return LanguageManager.Instance.GetTextValue(key.ToString());
		}

		/// <summary>
		/// Return localized instance of texture by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public Texture GetLocalizedTexture(GameDataKey key)
		{
			return LanguageManager.Instance.GetTexture(key.ToString());
		}
		
		/// <summary>
		/// Return localized instance of Prefab from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public GameObject GetLocalizedGameObject(GameDataKey key)
		{
			return LanguageManager.Instance.GetPrefab(key.ToString());
		}

		/// <summary>
		/// Return localized instance of Audio from language file by key.
		/// </summary>
		/// <param name="key">Name of the object</param>
		/// <returns>Return value of that object</returns>
		public AudioClip GetLocalizedAudioClip(GameDataKey key)
		{
			return LanguageManager.Instance.GetAudioClip(key.ToString());
		}
	}
}
