// Part of the plain stand-in of the Unity engine API used by the game's scripts: Application and SceneManager (loads go through the host).
using System.Globalization;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName => Host.sceneName;
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
        public static void LoadLevel(string name) { Host.pending = name; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.sceneIndex }; }
        public static void LoadScene(int sceneBuildIndex) { Host.pending = sceneBuildIndex >= 0 && sceneBuildIndex < Host.Scenes.Count ? Host.Scenes[sceneBuildIndex].name : ""; }
    }
}
