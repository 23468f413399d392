/*
 * Looks up localized strings by key, rebuilding the shared ResourceManager on every getResource
 * call from installLanguage or, when that is empty, from the current thread's culture.
 */
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Gardavex.Driver {
	public static class ResourceUtil {
        public static string installLanguage = "";
        private static ResourceManager texts = new ResourceManager("Gardavex.Driver.texts", Assembly.GetExecutingAssembly());

        public static string getResource(string key) {
            var culture = Thread.CurrentThread.CurrentCulture;
            // With installLanguage empty and a culture of de-DE, the base name becomes
            // Gardavex.Driver.texts_de.
            if (installLanguage == "") {
                texts = new ResourceManager("Gardavex.Driver.texts_" + culture.TwoLetterISOLanguageName, Assembly.GetExecutingAssembly());
            }else{
                texts = new ResourceManager("Gardavex.Driver.texts_" + installLanguage, Assembly.GetExecutingAssembly());
            }
            // Swedish, the default language, has the plain texts set (texts.resx) and no texts_sv.
            if (texts.BaseName == "Gardavex.Driver.texts_sv") {
                texts = new ResourceManager("Gardavex.Driver.texts", Assembly.GetExecutingAssembly());
            }
            // A key missing from the chosen set makes GetObject return null, and the cast passes
            // that null on to the caller.
            return (string)texts.GetObject(key);
        }
	}
}
