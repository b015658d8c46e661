/*
 * Reports trial status from a fixed expiry date checked against the local clock.
 */
namespace GALVILIX
{
    using System;

    public class PDCLicense
    {
        private DateTime _ExpiryDate = new DateTime(2017, 12, 1, 0, 0, 0);

        public PDCLicense()
        {
        }

        public bool IsTrial
        {
            // Any expiry other than DateTime.MaxValue counts as a trial.
            get { return _ExpiryDate != DateTime.MaxValue; }
        }

        public bool IsExpired
        {
            get { return DateTime.Now > _ExpiryDate; }
        }

        public DateTime ExpiryDate
        {
            get { return _ExpiryDate; }
        }
        public int ExpiryDays
        {
            // The cast truncates toward zero, so 1.9 days left gives 1, and the value goes
            // negative after expiry.
            get { return (int)(_ExpiryDate - DateTime.Now).TotalDays; }
        }
    }
}
