namespace Monetization.Payments
{
    /// <summary>
    /// The pack an offer sells; MegaPackEveryhwere keeps the spelling the code uses.
    /// </summary>
    public enum PackType
    {
        DefaultLicense,
        Facebook,
        HDR,
        MegaPack,
        MegaPackEveryhwere,
        QuiClone,
        QuiTagger,
        ReverseShuttePro,
        SnapShot,
        SpiralMetal,
        SUB,
        WATERMARK
    }
}
