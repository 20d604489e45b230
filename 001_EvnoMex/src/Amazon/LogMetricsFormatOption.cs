/*
 * Metrics logging formats: Standard is 0 and JSON is 1.
 */
namespace Amazon
{
    public enum LogMetricsFormatOption
    {
        Standard = 0,
        JSON = 1
    }
}
