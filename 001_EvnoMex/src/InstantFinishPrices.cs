/*
 * Prices instant finishing by linear interpolation over config points ordered by ascending Time,
 * clamping at the first point and extrapolating past the last.
 */
using System.Collections.Generic;
using PBConfig;

public class InstantFinishPrices
{
    List<InstantFinishPriceElem> config;
    float     overflowRate;

    public InstantFinishPrices(List<InstantFinishPriceElem> config)
    {
        this.config = config;
        if (config != null && config.Count >= 2) {
            var last        = config[config.Count - 1];
            var lastButOne  = config[config.Count - 2];
            // This is the slope of the last segment and stays 0 with fewer than two points; for
            // example, (10,100) and (20,200) give 10, so a timeLeft of 25 costs 250.
            overflowRate    = (last.Price - lastButOne.Price) / (last.Time - lastButOne.Time);
        }
    }
    public long GetPrice(float timeLeft)
    {
        if (config == null || config.Count <= 0) {
            return 0;
        }
        if (config[0].Time >= timeLeft) {
            return config[0].Price;
        }
        if (config [config.Count - 1].Time <= timeLeft) {
            InstantFinishPriceElem elem = config [config.Count - 1];
            return elem.Price + (long)(overflowRate * (timeLeft - elem.Time));
        }

        // The loop always breaks because the last Time exceeds timeLeft here; for timeLeft 15 it
        // stops at i=1, which gives k=0.5 and a price of 150.
        int i = 1;
        for (; i < config.Count; ++i) {
            InstantFinishPriceElem elem = config [i];
            if (elem.Time > timeLeft) {
                break;
            }
        }
        InstantFinishPriceElem elem1 = config[i - 1];
        InstantFinishPriceElem elem2 = config[i];
        float k = (timeLeft - elem1.Time) / (elem2.Time - elem1.Time);

        return elem1.Price + (long)((elem2.Price - elem1.Price) * k);
    }
}
