// Stand-in for Firebase Remote Config: the app's remote settings.
namespace Firebase.RemoteConfig
{
    public sealed class FirebaseRemoteConfig { }
}
