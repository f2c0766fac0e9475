// Plain stand-in for the FFImageLoading component (ImageService, TaskParameter, ImageViewAsync, transformations, the SVG resolver, its logger and Preserve attribute), written from its callers in 002.
// No image is fetched or decoded: a load from the app bundle succeeds and a load from a URL fails (this machine can't reach the image hosts),
// each on the main looper; the view keeps the path it shows (the image's, or the placeholder's after a failure).
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public interface IImageService
    {
        TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null);

        TaskParameter LoadFileFromApplicationBundle(string filepath);

        void Initialize(Config.Configuration configuration);
    }

    public sealed class ImageService : IImageService
    {
        ImageService() { }

        public static IImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null) => new TaskParameter(ImageSource.Url, url);

        public TaskParameter LoadFileFromApplicationBundle(string filepath) => new TaskParameter(ImageSource.ApplicationBundle, filepath);

        /// <summary>The configuration the app initialized the service with.</summary>
        public Config.Configuration Configuration { get; private set; } = new Config.Configuration();

        public void Initialize(Config.Configuration configuration) => Configuration = configuration;
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }
}

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public Helpers.IMiniLogger Logger { get; set; }
    }
}

namespace FFImageLoading.Work
{
    public enum ImageSource
    {
        Filepath,
        Url,
        ApplicationBundle,
        CompiledResource,
        Stream,
        EmbeddedResource
    }

    public enum LoadingResult
    {
        MemoryCache,
        DiskCache,
        Internet,
        Disk,
        CompiledResource,
        ApplicationBundle,
        Stream,
        EmbeddedResource
    }

    public class ImageInformation
    {
        public string Path { get; internal set; }
    }

    public interface IDataResolver
    {
    }

    public interface ITransformation
    {
        string Key { get; }
    }

    public interface IScheduledWork
    {
        bool IsCancelled { get; }
    }

    /// <summary>What to load and how: it keeps what is set on it; Into hands the work to the main looper.</summary>
    public class TaskParameter : IScheduledWork
    {
        Action<ImageInformation, LoadingResult> onSuccess;
        Action<Exception> onError;

        internal TaskParameter(ImageSource source, string path)
        {
            Source = source;
            Path = path;
        }

        public ImageSource Source { get; }

        public string Path { get; }

        public string LoadingPlaceholderPath { get; private set; }

        public ImageSource LoadingPlaceholderSource { get; private set; }

        public List<ITransformation> Transformations { get; } = new List<ITransformation>();

        public bool IsCancelled => false;

        public TaskParameter Success(Action<ImageInformation, LoadingResult> action)
        {
            onSuccess = action;
            return this;
        }

        public TaskParameter Error(Action<Exception> action)
        {
            onError = action;
            return this;
        }

        public TaskParameter LoadingPlaceholder(string path, ImageSource source = ImageSource.Filepath)
        {
            LoadingPlaceholderPath = path;
            LoadingPlaceholderSource = source;
            return this;
        }

        public TaskParameter WithCustomDataResolver(IDataResolver resolver = null) => this;

        public TaskParameter WithCustomLoadingPlaceholderDataResolver(IDataResolver resolver = null) => this;

        public TaskParameter FadeAnimation(bool enabled, bool? enabledOnMemoryCache = null, int? duration = null) => this;

        public TaskParameter Transform(ITransformation transformation)
        {
            Transformations.Add(transformation);
            return this;
        }

        /// <summary>Nothing is cached here, so preloading does nothing.</summary>
        public void Preload() { }

        /// <summary>The view shows the loading placeholder at once; the load's outcome comes when the main looper next runs.</summary>
        public IScheduledWork Into(ImageViewAsync imageView)
        {
            imageView.ShownPath = LoadingPlaceholderPath;
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (Source == ImageSource.Url)
                {
                    onError?.Invoke(new System.Net.Http.HttpRequestException("The image host can't be reached: " + Path));
                    return;
                }
                imageView.ShownPath = Path;
                onSuccess?.Invoke(new ImageInformation { Path = Path }, LoadingResult.ApplicationBundle);
            });
            return this;
        }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : Android.Widget.ImageView
    {
        public ImageViewAsync(Android.Content.Context context) : base(context) { }

        public ImageViewAsync(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The path of the image the view shows: the one loaded, or the placeholder's (null before any load).</summary>
        public string ShownPath { get; internal set; }
    }
}

namespace FFImageLoading.Transformations
{
    public abstract class TransformationBase : ITransformation
    {
        public abstract string Key { get; }

        protected virtual Bitmap Transform(Bitmap sourceBitmap, string path, ImageSource source, bool isPlaceholder, string key) => sourceBitmap;
    }

    public class CircleTransformation : TransformationBase
    {
        public CircleTransformation() { }

        public override string Key => "CircleTransformation";
    }

    public static class RoundedTransformation
    {
        /// <summary>No pixels are kept: the rounded bitmap has the source's size.</summary>
        public static Bitmap ToRounded(Bitmap source, double rad, double cropWidthRatio, double cropHeightRatio, double borderSize, string borderHexColor) =>
            Bitmap.CreateScaledBitmap(source, source.Width, source.Height, false);
    }
}

namespace FFImageLoading.Svg.Platform
{
    public class SvgDataResolver : IDataResolver
    {
        public SvgDataResolver(int vectorWidth = 0, int vectorHeight = 0, bool useDipUnits = true, Dictionary<string, string> replaceStringMap = null) { }
    }
}

namespace FFImageLoading.Helpers
{
    public interface IMiniLogger
    {
        void Debug(string message);

        void Error(string errorMessage);

        void Error(string errorMessage, Exception ex);
    }
}
