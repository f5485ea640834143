/*
 * Loads interface text for one language from a JSON string resource and answers lookups by key.
 * Missing or non-JSON resources stop construction with the two exception types defined below.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalvoBex.inc.log;

namespace ZalvoBex.inc.language
{
    public class Language
    {
        private JObject jObject;
        private Log log;

        public Language(string language)
        {
            this.log = ZalvoBex.Log("Language");
            string content = System.String.Empty;
            try
            {
                // The language name is the resource key. A missing resource gives null and a
                // non-string resource fails the cast, and both end as
                // LanguageFileNotFoundException.
                content = (string)global::ZalvoBex.Properties.Resources.ResourceManager.GetObject(language);

            } catch (Exception ex)
            {
                this.log.debug(ex.Message);
                throw new LanguageFileNotFoundException();
                
            }

            if(content == null)
            {
                throw new LanguageFileNotFoundException();
            }

            try
            {
                this.jObject = (JObject)JsonConvert.DeserializeObject(content);

            } catch (JsonException je)
            {
                throw new LanguageJsonIncorrectException(je.Message);
            }

        }

        public string get(string id)
        {
            // A missing key falls back to the key itself, so get("Title") returns "Title" when the
            // file has no such entry.
            return jObject[id] != null ? jObject[id].Value<string>() : id;
        }

        public bool containsKey(string id)
        {
            return jObject.ContainsKey(id);
        }
        
    }

    class LanguageFileNotFoundException: Exception
    {
        public LanguageFileNotFoundException() : base("Language file not Found") { }
    }

    class LanguageJsonIncorrectException : Exception
    {
        public LanguageJsonIncorrectException(string message): base(message) { }
    }
}
