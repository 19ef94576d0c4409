// Stand-in for the mobile ad service: what a watched video rewards.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }
}
