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

            variableManager.TryGetVariableValue<string>(VarName, out var s_Cur);

            if (s_Cur == null) return;

            else 
            {
                if (s_Cur.Equals("CN")) image.sprite = Resources.Load<Sprite>("UI/TitleUI_Textture/TitleUI-Logo-CN");
                if (s_Cur.Equals("JA")) image.sprite = Resources.Load<Sprite>("UI/TitleUI_Textture/TitleUI-Logo-JA");
                if (s_Cur.Equals("EN")) image.sprite = Resources.Load<Sprite>("UI/TitleUI_Textture/TitleUI-Logo-EN");
            }
        }
    }
}
