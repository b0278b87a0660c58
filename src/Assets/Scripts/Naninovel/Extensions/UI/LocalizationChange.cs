/*
 * Swaps a logo image's sprite to match the language code in a custom variable. The variable
 * service is cached in Awake, and LocalizationChange must be invoked from outside, since Start
 * does not call it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class LogoLocalization : MonoBehaviour
    {
        public Image image;

        public string VarName="G_Local";
        private ICustomVariableManager variableManager;

        void Awake()
        {
            variableManager = Engine.GetService<ICustomVariableManager>();
        }

        void Start()
        {
          
        }

        // Update is called once per frame
        void Update()
        {
           
        }

        public void LocalizationChange()
        {
            if (variableManager == null) return;

            variableManager.TryGetVariableValue<string>(VarName, out var language);

            // Codes other than CN, JA and EN pass this check but match no branch, so the current
            // sprite stays unchanged.
            if (language == null) return;

            else 
            {
                if (language.Equals("CN")) image.sprite = Resources.Load<Sprite>("UI/TitleUI_Textture/TitleUI-Logo-CN");
                if (language.Equals("JA")) image.sprite = Resources.Load<Sprite>("UI/TitleUI_Textture/TitleUI-Logo-JA");
                if (language.Equals("EN")) image.sprite = Resources.Load<Sprite>("UI/TitleUI_Textture/TitleUI-Logo-EN");
            }
        }
    }
}
