/*
 * Extension methods that load athlete, sponsor, user and frame images into ImageViewAsync views
 * through the shared ImageService. The public Load methods pick a URL and a bundled fallback path,
 * then hand off to one of four private TryLoad helpers. Each helper builds a TaskParameter,
 * attaches the empty LoadSuccess and LoadError callbacks, sets its own mix of placeholder,
 * transform and fade options, and calls Into last to start the load. The Preload methods fetch
 * athlete images into the cache with the two-day CACHE_EXP, with no view involved.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Graphics.Drawable;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Svg.Platform;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace Turbo.Droid.Extensions
{
    public static class FFImageExtensions
    {
        //-----
        // Content Imagery
        //-----

        public static void LoadSponsorLogo(this ImageViewAsync view, string logoName)
        {
            view.TryLoadFromUrl(ImageMgmtShared.GetSponsorLogoUrl(logoName), null);
        }

        //
        // ATHLETE IMAGERY
        //
        public static void LoadPlayerHead(this ImageViewAsync view, string teamId, string playerId, bool isPlayerActive)
        {
            // In the FALL_LEAGUE game type the team and player ids are ignored and the bundled
            // blank head is shown instead.
            if (ApplicationState.TurboState.gameType == MELTANIAGameType.FALL_LEAGUE)
            {
                view.LoadBlankPlayerHead(isPlayerActive);
                return;
            }
            // Otherwise the remote head is circled using the team's primary color, with the
            // generic fallback head as loading placeholder.
            view.TryLoadRoundedFromUrl(ImageMgmtShared.GetAthleteHeadUrl(teamId, playerId), DefaultHeadImage(), DefaultImage("head"),
                Helpers.GetTeamPrimaryColor(teamId), TimeSpan.FromHours(4), isPlayerActive);
        }

        private static void LoadBlankPlayerHead(this ImageViewAsync view, bool isPlayerActive)
        {
            // The circle transform picks its ring drawable from isPlayerActive and gets a fixed
            // color, since no team applies here.
            ImageService.Instance.LoadFileFromApplicationBundle(DefaultImage("head"))
                .Transform(new CircleTransformationExtension(DeviceState.currentActivity, Resource.Drawable.active_player_head, Resource.Drawable.inactive_player_head, "#0e7ff9", isPlayerActive))
                .Into(view);
        }

        public static void LoadBlankPlayerTorso(this ImageViewAsync view)
        {
            ImageService.Instance.LoadFileFromApplicationBundle(DefaultImage("torso")).Into(view);
        }

        public static void LoadBlankPlayerAction(this ImageViewAsync view)
        {
            ImageService.Instance.LoadFileFromApplicationBundle(DefaultImage("action")).Into(view);
        }

        public static void LoadUserImageFromUrl(this ImageViewAsync view, string imageUrl)
        {
            // Profile images get a plain circle crop and the empty-athlete head as loading
            // placeholder.
            view.TryLoadRoundedProfileFromUrl(imageUrl, DefaultImage("head"));
        }

        public static void LoadSvgFrameVariantImageFromUrl(this ImageViewAsync view, string imageUrl, Dictionary<string, string> replacementDictionary)
        {
            // Only URLs ending in .svg get the replacement dictionary; other URLs load as plain
            // images.
            view.TryLoadFromUrlWithDataResolver(imageUrl, replacementDictionary);
        }

        public static void LoadUserFrameFromUrl(this ImageViewAsync view, string imageUrl)
        {
            // Frames load with no placeholder and no fade animation.
            view.TryLoadFromUrl(imageUrl, null, false);
        }

        public static void LoadPlayerTorso(this ImageViewAsync view, string teamId, string playerId)
        {
            // A teamId of "-1" skips the URL and loads the empty-athlete torso from the bundle.
            if (teamId == "-1")
            {
                view.LoadBlankPlayerTorso();
                return;
            }
            // The team's bundled torso is the loading placeholder; teamId "7" gives
            // teams/team7/athleteZ/torso.png.
            view.TryLoadFromUrl(ImageMgmtShared.GetAthleteTorsoUrl(teamId, playerId), DefaultTeamImage(teamId, "torso"));
        }

        public static void LoadPlayerAction(this ImageViewAsync view, string teamId, string playerId)
        {
            // Same "-1" check as LoadPlayerTorso, using the action paths.
            if (teamId == "-1")
            {
                view.LoadBlankPlayerAction();
                return;
            }
            view.TryLoadFromUrl(ImageMgmtShared.GetAthleteActionUrl(teamId, playerId), DefaultTeamImage(teamId, "action"));
        }

        public static void PreloadAthleteHead(string teamId, string athleteId)
        {
            // Preload fills the image cache with the two-day CACHE_EXP and binds no view, so later
            // loads of the same URL can be served from cache.
            ImageService.Instance.LoadUrl(ImageMgmtShared.GetAthleteHeadUrl(teamId, athleteId), CACHE_EXP).Preload();
        }

        public static void PreloadAthleteTorso(string teamId, string athleteId)
        {
            ImageService.Instance.LoadUrl(ImageMgmtShared.GetAthleteTorsoUrl(teamId, athleteId), CACHE_EXP).Preload();
        }

        public static void PreloadAthleteAction(string teamId, string athleteId)
        {
            ImageService.Instance.LoadUrl(ImageMgmtShared.GetAthleteActionUrl(teamId, athleteId), CACHE_EXP).Preload();
        }

        public static void RoundImageView(ImageView image)
        {
            // Expects the view's drawable to be a BitmapDrawable; for any other type the as-cast
            // yields null and reading Bitmap throws.
            using (Bitmap bitmap = (image.Drawable as BitmapDrawable).Bitmap)
            using (RoundedBitmapDrawable dr = RoundedBitmapDrawableFactory.Create(DeviceState.currentActivity.Resources, bitmap))
            {
                image.SetImageDrawable(dr);
            }
        }

        //---
        // IMAGE APPLIED EXTENSIONS
        //---

        static void TryLoadFromUrl(this ImageViewAsync imageView, string imageUrl, string placeholderImagePath, bool enableFade = true)
        {
            // The callbacks registered here are no-ops, so a failed load raises nothing to the
            // caller.
            TaskParameter taskParam = ImageService.Instance.LoadUrl(imageUrl);

            taskParam.Success(LoadSuccess);
            taskParam.Error(LoadError);

            // SVGs are detected by a case-insensitive .svg suffix and need the SVG data resolver
            // to decode; a null URL takes the bitmap branch.
            if (imageUrl != null && imageUrl.EndsWith(".svg", StringComparison.OrdinalIgnoreCase))
            {
                // In the SVG branch the placeholder is registered only if it is itself an SVG, and
                // the SVG resolver is attached for the placeholder too.
                if (placeholderImagePath != null && placeholderImagePath.EndsWith(".svg", StringComparison.OrdinalIgnoreCase))
                {
                    taskParam.LoadingPlaceholder(placeholderImagePath, ImageSource.ApplicationBundle);
                }
                taskParam.WithCustomDataResolver(new SvgDataResolver(0, 0));
                taskParam.WithCustomLoadingPlaceholderDataResolver(new SvgDataResolver(0, 0));
            }
            else
            {
                taskParam.LoadingPlaceholder(placeholderImagePath, ImageSource.ApplicationBundle);
            }

            // Placeholder settings are applied in order, so this ApplicationBundle call comes
            // after any svg placeholder call above.
            taskParam.LoadingPlaceholder(placeholderImagePath, ImageSource.ApplicationBundle);
            // The flag also controls fading of images served from cache; the fade lasts 150 ms.
            taskParam.FadeAnimation(enableFade, enableFade, 150);
            taskParam.Into(imageView);
        }

        static void TryLoadFromUrlWithDataResolver(this ImageViewAsync imageView, string imageUrl, Dictionary<string, string> replaceDictionary, bool enableFade = true)
        {
            TaskParameter taskParam = ImageService.Instance.LoadUrl(imageUrl);
            taskParam.Success(LoadSuccess);
            taskParam.Error(LoadError);

            if (imageUrl != null && imageUrl.EndsWith(".svg", StringComparison.OrdinalIgnoreCase))
            {
                // SVGs are rendered at 220 by 250, and the dictionary is passed as the resolver's
                // string replacement map; non-SVG URLs get neither.
                taskParam.WithCustomDataResolver(new SvgDataResolver(
                    220,
                    250,
                    true,
                    replaceDictionary));
            }

            taskParam.FadeAnimation(enableFade, enableFade, 150);
            taskParam.Into(imageView);
        }

        //
        // PREDEFINED VARIANTS
        //

        static void TryLoadRoundedFromUrl(this ImageViewAsync imageView, string imageUrl, string placeholderImagePath, string errorImagePath, string teamPrimaryColor, TimeSpan cacheExp, bool isPlayerActive)
        {
            TaskParameter taskParam = ImageService.Instance.LoadUrl(imageUrl);
            taskParam.Success(LoadSuccess);
            taskParam.Error(LoadError);
            // The transform receives both ring drawables, chooses between them by isPlayerActive,
            // and also gets teamPrimaryColor.
            taskParam.Transform(new CircleTransformationExtension(DeviceState.currentActivity, Resource.Drawable.active_player_head, Resource.Drawable.inactive_player_head, teamPrimaryColor, isPlayerActive));
            taskParam.LoadingPlaceholder(placeholderImagePath, ImageSource.ApplicationBundle);
            // Fade is turned off so circled images appear without animation.
            taskParam.FadeAnimation(false, null, null);
            taskParam.Into(imageView);
        }

        static void TryLoadRoundedProfileFromUrl(this ImageViewAsync imageView, string imageUrl, string placeholderImagePath)
        {
            TaskParameter taskParam = ImageService.Instance.LoadUrl(imageUrl);
            taskParam.Success(LoadSuccess);
            taskParam.Error(LoadError);
            taskParam.Transform(new CircleTransformation());
            taskParam.LoadingPlaceholder(placeholderImagePath, ImageSource.ApplicationBundle);
            taskParam.FadeAnimation(false, null, null);
            taskParam.Into(imageView);
        }

        /// <summary>
        /// Success and error results are received here and ignored.
        /// </summary>
        static void LoadSuccess(ImageInformation info, LoadingResult result)
        {

        }

        static void LoadError(Exception e)
        {

        }

        //---
        // HELPERS
        //---
        private static string DefaultHeadImage()
        {
            return "teams/draft_fallback_head.png";
        }

        private static string DefaultTeamImage(string teamId, string type)
        {
            // Bundle path of a team's athlete image of the given type, such as torso or action.
            return "teams/team" + teamId + "/athleteZ/" + type + ".png";
        }

        private static string DefaultImage(string type)
        {
            // Bundle path of the team-independent blank athlete image; callers here pass head,
            // torso or action.
            return "teams/team_empty/athleteZ/" + type + ".png";
        }

        // The default time to cache turbo images on the system
        private static TimeSpan CACHE_EXP = TimeSpan.FromDays(2);
    }
}
