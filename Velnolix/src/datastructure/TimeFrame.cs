/*
 * TimeFrame is a date range that includes both ends, with presets relative to the local clock.
 * Create fills From and To for a TimeFrameEnum value, and match tests a timestamp against the
 * range.
 */
using System;

namespace Velnolix.datastructure {
    public class TimeFrame {
        private DateTime myFrom;
        private DateTime myTo;

        /// <summary>
        /// Gets or sets the from.
        /// </summary>
        /// <value>The from.</value>
        public DateTime From {
            get {
                return myFrom;
            }
            set {
                myFrom = value;
            }
        }

        /// <summary>
        /// Gets or sets to.
        /// </summary>
        /// <value>To.</value>
        public DateTime To {
            get {
                return myTo;
            }
            set {
                myTo = value;
            }
        }

        /// <summary>
        /// Both bounds are inclusive, so midnight today matches both Yesterday and Today.
        /// </summary>
        public bool match(DateTime dt) {
            bool f = false,
            t = false;
            f = dt >= From;
            t = dt <= To;
            return (f && t);
        }

        /// <summary>
        /// DayOfWeek counts Sunday as 0, so weeks start on Sunday. On a Wednesday, ThisWeek starts
        /// 72 hours before today's midnight, and LastWeek runs from the Sunday before that to this
        /// Sunday. A value not handled in the switch leaves both bounds at default(DateTime).
        /// </summary>
        public static TimeFrame Create(TimeFrameEnum tfe) {
            TimeFrame tf = new TimeFrame();
            switch (tfe) {
                case TimeFrameEnum.Today:
                    tf.From = DateTime.Today;
                    tf.To = DateTime.Now;
                    break;
                case TimeFrameEnum.Yesterday:
                    tf.From = DateTime.Today.AddDays(-1);
                    tf.To = DateTime.Today;
                    break;
                case TimeFrameEnum.ThisWeek:
                    tf.From = DateTime.Today - new TimeSpan(24 * (int)DateTime.Today.DayOfWeek, 0, 0);
                    tf.To = DateTime.Now;
                    break;
                case TimeFrameEnum.LastWeek:
                    tf.From = DateTime.Today - new TimeSpan(24 * 7 + 24 * (int)DateTime.Today.DayOfWeek, 0, 0);
                    tf.To = DateTime.Today - new TimeSpan(24 * (int)DateTime.Today.DayOfWeek, 0, 0);
                    break;
                case TimeFrameEnum.ThisMonth:
                    tf.From = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    tf.To = DateTime.Now;
                    break;
                case TimeFrameEnum.LastMonth:
                    // In January the previous month is December of the year before.
                    if (DateTime.Today.Month == 1) tf.From = new DateTime(DateTime.Today.Year - 1, 12, 1);
                    else tf.From = new DateTime(DateTime.Today.Year, DateTime.Today.Month - 1, 1);
                    tf.To = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    break;
            }
            return tf;
        }
    }
}
