// Stand-in for I2 Localization, imported by some files: its manager of the current language.
namespace I2.Loc
{
    public static class LocalizationManager { }
}
