/*
 * Text lookup by id, current SystemLanguage get and set, config source and localized filenames.
 */
using UnityEngine;

public interface ILocalizationManager
{
	void SetConfig(IConfig config);

	string getLocalizedText(string textId);

	SystemLanguage getCurrentLanguage();

	void setCurrentLanguage(SystemLanguage languageId);

	string GetLocalizedFilename(string filename);
}
