// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: the Kind values that the views give PackIcon, and those of
// the navigation menu icons (NaviMenuDataClass).
namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Which icon a <see cref="PackIcon"/> shows (only the icons that the views use).
    /// </summary>
    public enum PackIconKind
    {
        ChevronDown,
        ChevronUp,
        ContentPaste,
        File,
        FileOutline,
        Folder,
        FolderOpen,
        FolderOpenOutline,
        InformationOutline,
        // navigation menu icons (NaviMenuDataClass)
        AccountKey,
        AutoFix,
        Brain,
        Cctv,
        Certificate,
        Cog,
        Console,
        Cube,
        Delete,
        Download,
        FileDocument,
        Harddisk,
        Home,
        IpNetwork,
        Key,
        KeyPlus,
        Lan,
        Monitor,
        PackageDown,
        Puzzle,
        Restore,
        Update,
        Upload,
        Wrench
    }
}
