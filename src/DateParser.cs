/*
 * Converts a date-time string in the RFC 822 mail-header style, such as "Fri, 21 Nov 1997 09:55:06
 * -0600", into a UTC DateTime. The text is first cleaned with regular expressions. It is then
 * split into an optional day-of-week before the first comma, a date and time, and a zone token
 * after the last space. The date and time are parsed with the invariant culture, checked against
 * the day-of-week and shifted by the zone's offset. Any failure inside that step surfaces as a
 * FormatException that quotes the input.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

static class DateParser
{
	/// <summary>
	/// Parses the specified DateTime string, converts it into universal time,
	/// and returns it.
	/// </summary>
	/// <param name="value">DateTime string.</param>
	/// <returns>DateTime in universal time.</returns>
	/// <exception cref="System.FormatException">
	/// Invalid DateTime string.
	/// </exception>
	public static DateTime ParseDate(string value)
	{
		// Only a starting value: the try either replaces it with the parsed time or throws, so the
		// current time is never returned.
		var dt = DateTime.Now.ToUniversalTime();

        // Remove comment.
        var s = Regex.Replace(value, @"\(.*?\)", string.Empty);

        // Replace a trailing z with a space.
        s = Regex.Replace(s, @"([+,\-]?)z$", " ");

        // Collapse any extra whitespace to a single space.
        s = Regex.Replace(s, @"\s\s+", " ");

        s = Regex.Replace(s, ResourceDecoder.GetString(1673262503), string.Empty);

        // Separate day of week from the rest of the DateTime.
        var dtParts = s.Split(new[] { ',' }, 2);
        // Splits on the first comma only; with no comma the whole string is treated as date, time
        // and zone.
        string dow;
        if (dtParts.Length == 2)
        {
            dow = dtParts[0];
            s = dtParts[1];
        }
        else
        {
            dow = string.Empty;
        }

        try
        {
            // Split by time zone.
            int sepIndex = s.LastIndexOf(" ", StringComparison.OrdinalIgnoreCase);
            // No space, or only one at index 0, means there is no date part; this throw is
            // rewrapped by the catch like any other.
            if (sepIndex < 1) { throw new FormatException("Invalid format."); }
            var datetimeString = s.Substring(0, sepIndex);
            // For " 21 Nov 1997 09:55:06 -0600" the date part is " 21 Nov 1997 09:55:06" and the
            // zone is "-0600".
            var zoneString = s.Substring(sepIndex + 1);

            // Parse the main part of the DateTime.
            dt = Convert.ToDateTime(datetimeString, CultureInfo.InvariantCulture);

            // Assert day-of-week if it was supplied.
            if (!string.IsNullOrEmpty(dow))
            {
                // Compares against case-sensitive three-letter English names, so "fri" or "Friday"
                // fails even when the date is a Friday.
                if ((dt.DayOfWeek == DayOfWeek.Friday && dow != "Fri") ||
                    (dt.DayOfWeek == DayOfWeek.Monday && dow != "Mon") ||
                    (dt.DayOfWeek == DayOfWeek.Saturday && dow != "Sat") ||
                    (dt.DayOfWeek == DayOfWeek.Sunday && dow != "Sun") ||
                    (dt.DayOfWeek == DayOfWeek.Thursday && dow != "Thu") ||
                    (dt.DayOfWeek == DayOfWeek.Tuesday && dow != "Tue") ||
                    (dt.DayOfWeek == DayOfWeek.Wednesday && dow != "Wed"))
                {
                    throw new FormatException("The specified DOW does not match the parsed DateTime.");
                }
            }

            // Compute new DateTime based on time zone.
            if (Regex.IsMatch(zoneString, @"[+\-]\d+"))
            {
                // Numeric time zone offset.
                // Sign of the zone offset is reversed below because the
                // offset needs to be added to UTC time and not to local time.
                int sign = 0;
                // Expects a sign, two hour digits and two minute digits; a shorter token makes
                // Substring throw, which is rewrapped as a FormatException. The match test above
                // is unanchored, so a token such as "GMT+1" also reaches here and then fails the
                // sign check.
                var zoneHours = zoneString.Substring(1, 2);
                var zoneMinutes = zoneString.Substring(3, 2);
                if (zoneString.Substring(0, 1) == "+")
                {
                    // Example: 09:55:06 with "-0600" gets sign 1 and becomes 15:55:06 UTC, while
                    // "+0200" gets sign -1 and loses two hours.
                    sign = -1;
                }
                else if (zoneString.Substring(0, 1) == "-")
                {
                    sign = 1;
                }
                else
                {
                    throw new FormatException("Invalid time zone offset.");
                }

                dt = dt.AddHours(sign * Convert.ToInt32(zoneHours, CultureInfo.InvariantCulture));
                // Minutes take the same sign as hours, so "-0530" adds 5 hours and 30 minutes.
                dt = dt.AddMinutes(sign * Convert.ToInt32(zoneMinutes, CultureInfo.InvariantCulture));
            }
            else
            {
                // Named time zone.
                switch (zoneString)
                {
                    // Named zones add a fixed number of hours, so 09:00 EST becomes 14:00.
                    case "PST":
                        dt = dt.AddHours(8);
                        break;
                    case "PDT":
                        dt = dt.AddHours(7);
                        break;
                    case "MST":
                        dt = dt.AddHours(7);
                        break;
                    case "MDT":
                        dt = dt.AddHours(6);
                        break;
                    case "CST":
                        dt = dt.AddHours(6);
                        break;
                    case "CDT":
                        dt = dt.AddHours(5);
                        break;
                    case "EST":
                        dt = dt.AddHours(5);
                        break;
                    case "EDT":
                        dt = dt.AddHours(4);
                        break;
                    // Letters A to M, without J, add 1 to 12 hours; N to Y subtract 1 to 12.
                    case "A":
                        dt = dt.AddHours(1);
                        break;
                    case "B":
                        dt = dt.AddHours(2);
                        break;
                    case "C":
                        dt = dt.AddHours(3);
                        break;
                    case "D":
                        dt = dt.AddHours(4);
                        break;
                    case "E":
                        dt = dt.AddHours(5);
                        break;
                    case "F":
                        dt = dt.AddHours(6);
                        break;
                    case "G":
                        dt = dt.AddHours(7);
                        break;
                    case "H":
                        dt = dt.AddHours(8);
                        break;
                    case "I":
                        dt = dt.AddHours(9);
                        break;
                    case "K":
                        dt = dt.AddHours(10);
                        break;
                    case "L":
                        dt = dt.AddHours(11);
                        break;
                    case "M":
                        dt = dt.AddHours(12);
                        break;
                    case "N":
                        dt = dt.AddHours(-1);
                        break;
                    case "O":
                        dt = dt.AddHours(-2);
                        break;
                    case "P":
                        dt = dt.AddHours(-3);
                        break;
                    case "Q":
                        dt = dt.AddHours(-4);
                        break;
                    case "R":
                        dt = dt.AddHours(-5);
                        break;
                    case "S":
                        dt = dt.AddHours(-6);
                        break;
                    case "T":
                        dt = dt.AddHours(-7);
                        break;
                    case "U":
                        dt = dt.AddHours(-8);
                        break;
                    case "V":
                        dt = dt.AddHours(-9);
                        break;
                    case "W":
                        dt = dt.AddHours(-10);
                        break;
                    case "X":
                        dt = dt.AddHours(-11);
                        break;
                    case "Y":
                        dt = dt.AddHours(-12);
                        break;
                    // Any other token, the empty one included, must equal one of three names from
                    // ResourceDecoder, which leave the time unchanged; otherwise it throws.
                    default:
                        // Zones that need no offset.
                        if (zoneString != ResourceDecoder.GetString(1673262616) &&
                            zoneString != ResourceDecoder.GetString(1673262608) &&
                            zoneString != ResourceDecoder.GetString(1673262631))
                        {
                            throw new FormatException(ResourceDecoder.GetString(1673262989));
                        }
                        break;
                }
            }

            // Now the DateTime represents UTC.
            dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
        }
        catch (Exception ex)
        {
            // Every exception from the try, including those thrown above, becomes a new
            // FormatException that carries the inner message and the original input; the inner
            // exception itself is not attached.
            throw new FormatException(
                string.Format(CultureInfo.CurrentCulture, "Invalid DateTime: {0} ({1}).", ex.Message, value));
        }
		return dt;
	}
}
