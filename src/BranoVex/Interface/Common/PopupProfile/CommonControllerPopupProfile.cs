namespace BranoVex.Interface.Common.PopupProfile
{
    using BranoVex.Interface.Element;
    using BranoVex.Network;
    using BranoVex.Util.Extension;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Player Profile controller
    /// </summary>
    // ReSharper disable once PublicConstructorInAbstractClass
    public abstract class CommonControllerPopupProfile : GuiPopupController, ICommonControllerPopupProfile
    {
        #region Fields

        /// <summary>
        /// The Connection
        /// </summary>
        protected readonly IConnection connection;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonControllerPopupProfile"/> class.
        /// </summary>
        public CommonControllerPopupProfile(IGuiService guiService, IConnection connection)
            : base(guiService)
        {
            // Kept for subclasses; this base class never reads it.
            this.connection = connection;
        }

        #endregion

        #region Overrides of GuiPopupController

        /// <summary>
        /// Registers the event handler for all the clickable components.
        /// </summary>
        protected override void RegisterClickHandler()
        {
            ((ICommonElementButton)View.GetElement<IElementButton>(ElementsProfile.TextureBackground)).Register(OnClickCancel);
            ((ICommonElementButton)View.GetElement<IElementButton>(ElementsProfile.ButtonClose)).Register(OnClickCancel);
        }

        #endregion
        #region Others

        /// <summary>
        /// Updates the UI based on the profile type.
        /// </summary>
        /// <param name="profileType">The profile type.</param>
        public abstract void UpdateProfileType(TypeProfile profileType);

        /// <summary>
        /// Updates the profile image based on the User's current avatar.
        /// </summary>
        public void UpdateProfileImage(Texture image)
        {
            View.GetElement<IElementTexture>(ElementsProfile.AvatarImage).SetTexture(image);
        }

        /// <summary>
        /// Updates the profile information.
        /// </summary>
        /// <param name="infoData">The information data.</param>
        public void UpdateProfileInfo(IProfileInfoData infoData)
        {
            // Each label is looked up by its ElementsProfile key, so a view missing any of these
            // elements fails here before the later labels are set.
            View.GetElement<IElementLabel>(ElementsProfile.LabelStatus).SetText(infoData.Status);
            View.GetElement<IElementLabel>(ElementsProfile.LabelPlayerName).SetText(infoData.PlayerName);
            // Gold and chips go through IndianCommaFormat rather than the default number format.
            View.GetElement<IElementLabel>(ElementsProfile.LabelGold).SetText(infoData.Gold.IndianCommaFormat());
            View.GetElement<IElementLabel>(ElementsProfile.LabelChips).SetText(infoData.Chips.IndianCommaFormat());
            // The prefix is a fixed English literal and is not localized.
            View.GetElement<IElementLabel>(ElementsProfile.LabelLevel).SetText("LEVEL " + infoData.Level);
            View.GetElement<IElementLabel>(ElementsProfile.LabelUniqueId).SetText("ID: " + infoData.UniqueId);
            View.GetElement(ElementsProfile.ElementImageVip).SetActive(infoData.IsVIP);
            // The progress value is written straight into a Unity UI Slider, so it is clamped to
            // that slider's min and max range.
            View.GetElement(ElementsProfile.ProgressBar).GetComponent<Slider>().value = infoData.Progress;
            // Subclass hook; it runs only after every base label has been filled.
            OnUpdateProfileInfo(infoData);
        }

        /// <summary>
        ///     handles the on update profile info
        /// </summary>
        /// <param name="infoData">The info data.</param>
        protected virtual void OnUpdateProfileInfo(IProfileInfoData infoData)
        {
        }

        /// <summary>
        /// Updates the stats.
        /// </summary>
        /// <param name="statsData">The stats data.</param>
        public void UpdateProfileStats(IProfileStatsData statsData)
        {
            // The " CHIPS" suffix is appended after formatting, so it sits outside the number
            // grouping.
            View.GetElement<IElementLabel>(ElementsProfile.LabelLargestPotWon)
                .SetText(statsData.LargestPotWon.IndianCommaFormat() + " CHIPS");

            View.GetElement<IElementLabel>(ElementsProfile.LabelHighestChipLevel)
                .SetText(statsData.HighestChipLevel.IndianCommaFormat() + " CHIPS");

            // Shown as won/played, for example 12 won of 40 played gives "12/40", each side
            // formatted on its own.
            View.GetElement<IElementLabel>(ElementsProfile.LabelHandsWonPlayed)
                .SetText(string.Format("{0}/{1}", statsData.HandsWon.IndianCommaFormat(), statsData.HandsPlayed.IndianCommaFormat()));
        }

        #endregion
    }

    /// <summary>
    /// Profile information data.
    /// </summary>
    public class ProfileInfoData : IProfileInfoData
    {
        #region Properties

        #region Implementation of IProfileInfoData

        /// <summary>
        /// Gets the level.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Gets the gold.
        /// </summary>
        public long Gold { get; private set; }

        /// <summary>
        /// Gets the chips.
        /// </summary>
        public long Chips { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the player is VIP.
        /// </summary>
        public bool IsVIP { get; private set; }

        /// <summary>
        /// Gets the status.
        /// </summary>
        public string Status { get; private set; }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public long UniqueId { get; private set; }

        /// <summary>
        /// Gets the progress.
        /// </summary>
        public float Progress { get; private set; }

        /// <summary>
        /// Gets the name of the player.
        /// </summary>
        public string PlayerName { get; private set; }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProfileInfoData" /> class.
        /// </summary>
        /// <param name="playerName">Name of the player.</param>
        /// <param name="level">The level.</param>
        /// <param name="gold">The gold.</param>
        /// <param name="chips">The chips.</param>
        /// <param name="status">The status.</param>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="isVip">if set to <c>true</c> [is vip].</param>
        /// <param name="progress">The progress.</param>
        public ProfileInfoData(string playerName, int level, long gold, long chips, string status, long uniqueId,
            bool isVip, float progress)
        {
            // Every value is set once here, and the private setters keep instances unchanged
            // afterwards.
            this.Gold = gold;
            this.IsVIP = isVip;
            this.Chips = chips;
            this.Level = level;
            this.Status = status;
            this.Progress = progress;
            this.UniqueId = uniqueId;
            this.PlayerName = playerName;
        }

        #endregion
    }

    /// <summary>
    /// Profile statistics data.
    /// </summary>
    public class ProfileStatsData : IProfileStatsData
    {
        #region Properties

        #region Implementation of IProfileStatsData

        /// <summary>
        /// Gets the hands won.
        /// </summary>
        public long HandsWon { get; private set; }

        /// <summary>
        /// Gets the hands played.
        /// </summary>
        public long HandsPlayed { get; private set; }

        /// <summary>
        /// Gets the largest pot won.
        /// </summary>
        public long LargestPotWon { get; private set; }

        /// <summary>
        /// Gets the highest chip level.
        /// </summary>
        public long HighestChipLevel { get; private set; }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProfileStatsData" /> class.
        /// </summary>
        /// <param name="handsWon">The hands won.</param>
        /// <param name="handsPlayed">The hands played.</param>
        /// <param name="largestPotWon">The largest pot won.</param>
        /// <param name="highestChipLevel">The highest chip level.</param>
        public ProfileStatsData(long handsWon, long handsPlayed, long largestPotWon, long highestChipLevel)
        {
            // Nothing checks that hands won is no more than hands played.
            this.HandsWon = handsWon;
            this.HandsPlayed = handsPlayed;
            this.LargestPotWon = largestPotWon;
            this.HighestChipLevel = highestChipLevel;
        }

        #endregion
    }
}
