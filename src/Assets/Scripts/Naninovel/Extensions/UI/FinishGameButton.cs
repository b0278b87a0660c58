/*
 * Shows one of two pairs of link objects based on the language code in a custom variable: QQ and
 * weibo when the code is "CN", twitter and discord otherwise. Start applies it once, and
 * LocalChange is public so it can be run again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class FinishGameButtonController : MonoBehaviour
    {
        public GameObject QQ;
        public GameObject weibo;
        public GameObject twitter;
        public GameObject discord;

        public string variable="G_Local";
        // Start is called before the first frame update
        void Start()
        {
            LocalChange();
        }

        // Update is called once per frame
        void Update()
        {
            
        }

        public void LocalChange()
        {
            var variableManager = Engine.GetService<ICustomVariableManager>();
            variableManager.TryGetVariableValue<string>(variable, out var language);
            // A missing variable leaves language null, which fails this test and so shows the
            // twitter and discord pair.
            if (string.Equals(language, "CN"))
            {
                QQ.SetActive(true);
                weibo.SetActive(true);
                twitter.SetActive(false);
                discord.SetActive(false);
            }
            else
            {
                QQ.SetActive(false);
                weibo.SetActive(false);
                twitter.SetActive(true);
                discord.SetActive(true);
            }
        }
    }
}
