/*
 * Claims one of 99 numbered lock files by holding it open without sharing, so concurrently running
 * copies for the same user each hold a different slot. TryAcquire builds a path prefix from a
 * folder and a short hash of the user's identity, then opens slot 01, 02 and so on until one
 * succeeds. It records the slot number or a negative code, together with a status message.
 * GetLockPath and GetIndexedLockPath describe the slot that is held, and Release closes the slot's
 * file and deletes it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

sealed class InstanceLock
{
    /// <summary>
    /// The slot number (1 to 99) once acquired; otherwise -1 for a test run, -2 when every slot is
    /// taken, -3 for a path error, -4 for an unexpected failure and -5 when locking is not allowed.
    /// </summary>
    private int resultCode;
    private string lockPath;
    private FileStream lockStream;
    private string statusMessage;

    public InstanceLock()
    {
    }

    private string BuildLockPathPrefix(bool useTempFolder)
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673232826), false);
        string prefix = string.Empty;
        if (useTempFolder)
        {
            prefix = Path.Combine(Path.GetTempPath(), ResourceDecoder.GetString(1673232751));
        }
        else
        {
            prefix = Path.Combine(Path.GetDirectoryName(typeof(AppHelper).Assembly.Location), ResourceDecoder.GetString(1673232751));
        }
        // The identity joins the domain and the user name. It adds the machine name when the
        // domain differs from it, so the same domain account on two machines gets two different
        // prefixes.
        string identity = Environment.UserDomainName + ResourceDecoder.GetString(1673232737) + Environment.UserName;
        if (Environment.UserDomainName != Environment.MachineName)
        {
            identity = identity + ResourceDecoder.GetString(1673232761) + Environment.MachineName;
        }
        var sha = new SHA256Managed();
        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(identity));
        sha.Dispose();
        var builder = new StringBuilder();
        // Only the first four hash bytes go into the file name, which keeps it short.
        for (int i = 0; (i < hash.Length) && (i < 4); i++)
        {
            builder.Append(hash[i].ToString(ResourceDecoder.GetString(1673232753)));
        }
        AppHelper.LogExit();
        return (prefix + builder.ToString() + ResourceDecoder.GetString(1673232648));
    }

    public string GetLockPath()
    {
        return this.lockPath;
    }

    public void TryAcquire(bool hidden, bool testingFileLock)
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673232640), false);
        if (testingFileLock)
        {
            this.resultCode = -1;
            this.statusMessage = ResourceDecoder.GetString(1673232693);
        }
        else if (!AppHelper.IsLockAllowed())
        {
            this.resultCode = -5;
            this.statusMessage = ResourceDecoder.GetString(1673233115);
        }
        else
        {
            try
            {
                string prefix = this.BuildLockPathPrefix(hidden);
                int index = 1;
                int maxIndex = 99;
                bool acquired = false;
                bool failed = false;
                // Slots are tried in order. An IOException, such as a file already held by another
                // copy, moves on to the next slot, and any other error ends the search. The two
                // path exceptions derive from IOException, so they must be caught before it;
                // otherwise a missing folder would be retried 99 times.
                while (!acquired && !failed && (index <= maxIndex))
                {
                    try
                    {
                        // FileShare.None makes the open fail while another process holds this
                        // file, which is what marks a slot as taken. OpenOrCreate reuses a file
                        // left behind by a run that has ended.
                        this.lockStream = new FileStream(prefix + this.FormatIndex(index), FileMode.OpenOrCreate, FileAccess.Read, FileShare.None);
                        acquired = true;
                    }
                    catch (DirectoryNotFoundException exception)
                    {
                        failed = true;
                        this.statusMessage = exception.GetType().Name + ResourceDecoder.GetString(1673233038) + exception.Message;
                    }
                    catch (PathTooLongException exception)
                    {
                        failed = true;
                        this.statusMessage = exception.GetType().Name + ResourceDecoder.GetString(1673233038) + exception.Message;
                    }
                    catch (IOException)
                    {
                        index++;
                    }
                    catch (Exception exception)
                    {
                        failed = true;
                        this.statusMessage = exception.GetType().Name + ResourceDecoder.GetString(1673233038) + exception.Message;
                    }
                }
                if (acquired)
                {
                    this.resultCode = index;
                    this.lockPath = this.lockStream.Name;
                }
                else if (index > maxIndex)
                {
                    this.resultCode = -2;
                    this.statusMessage = ResourceDecoder.GetString(1673233029);
                }
                else if (failed)
                {
                    this.resultCode = -3;
                }
                else
                {
                    this.statusMessage = ResourceDecoder.GetString(1673233062);
                }
            }
            catch (Exception exception)
            {
                this.resultCode = -4;
                this.statusMessage = exception.Message;
            }
            // Copies in slots 2 to 10 wait 200 ms per slot number, so slot 3 waits 600 ms. Slot 1,
            // slots 11 and up and the negative codes do not wait.
            if ((this.resultCode > 1) && (this.resultCode < 11))
            {
                Thread.Sleep(200 * this.resultCode);
            }
        }
        AppHelper.LogExit();
    }

    public void Release()
    {
        try
        {
            // The stream is closed before the delete so that its exclusive handle no longer blocks
            // removing the file; any error here is ignored.
            if (this.lockStream != null)
            {
                this.lockStream.Close();
                File.Delete(this.lockPath);
            }
        }
        catch (Exception)
        {
        }
    }

    public int GetResultCode()
    {
        return this.resultCode;
    }

    /// <summary>
    /// Formats the result code, so slot 7 gives "07"; after a failure the negative code comes back
    /// as it is, for example "-2".
    /// </summary>
    public string GetIndexedLockPath()
    {
        return this.FormatIndex(this.resultCode);
    }

    private string FormatIndex(int baseNumber)
    {
        // PadLeft only adds zeros up to two characters, so 1 becomes "01" and 99 stays "99".
        return baseNumber.ToString().PadLeft(2, '0');
    }

    public string GetStatusMessage()
    {
        return this.statusMessage;
    }
}
