using UnityEngine;

#if UNITY_ANDROID

namespace EasyMobile
{
    internal static class AndroidNativeUtility
    {
        private static readonly string ANDROID_JAVA_UTILITY_CLASS = "com.sglib.easymobile.androidnative.EMUtility";

        internal static void RequestRating(RatingDialogContent content, RatingRequestSettings settings)
        {
            AndroidUtil.CallJavaStaticMethod(ANDROID_JAVA_UTILITY_CLASS, "RequestReview",
                content.Title, // title
                content.Message, // message
                content.LowRatingMessage, // lowRatingMessage
                content.HighRatingMessage, // highRatingMessage
                content.PostponeButtonText, // postponeButton
                content.RefuseButtonText, // refuseButton
                content.CancelButtonText, // cancelButton
                content.FeedbackButtonText, // feedbackButton
                content.RateButtonText, // rateButton
                settings.MinimumAcceptedStars.ToString() // minimumAcceptedStars
            );
        }
    }
}
#endif
