/*
 * Declares the platform-side contract for a custom native template ad: reading its template id and
 * its text and image assets by key, listing asset names, and reporting clicks and impressions.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Developers should never need to interact directly with
    /// ICustomNativeTemplateClient. This interface defines the events a
    /// MonoBehavior must expose to display custom native templates in Unity.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Returns the raw image bytes of the asset with the given key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
