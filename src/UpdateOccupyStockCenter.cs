/*
 * Refreshes the occupied-stock timestamp on a background thread at a fixed interval. Callers set
 * UserNo, RegisterKey, BillType and Interval, then call StartUpdateOccupyStock; each pass of the
 * worker loop reads those fields, calls OccupyStock.UpdateOccupyStockDateTime for Sorting bills
 * and sleeps Interval minutes. StopUpdateOccupyStock requests cancellation, and the loop exits
 * when it next checks.
 */
using Torvoza.Fgs.Agent;
using Torvoza.Core;

namespace Torvoza.Eip
{
    public class UpdateOccupyStockCenter
    {
        private OccupyStockBillType _BillType;

        private System.ComponentModel.BackgroundWorker _BackWorker = new System.ComponentModel.BackgroundWorker();

        public UpdateOccupyStockCenter()
        {
            // Required so that CancelAsync in StopUpdateOccupyStock does not throw.
            _BackWorker.WorkerSupportsCancellation = true;
            _BackWorker.DoWork += _BackWorker_DoWork;
        }

        private string _UserNo = "";
        public string UserNo
        {
            set { _UserNo = value; }
        }

        public OccupyStockBillType BillType
        {
            set { _BillType = value; }
        }

        private string _RegisterKey = "";
        public string RegisterKey
        {
            set { _RegisterKey = value; }
        }

        /// <summary>
        /// Volatile because callers write it while the worker thread reads it.
        /// </summary>
        private volatile bool _Stopped;

        private int _Interval = 1;
        public int Interval
        {
            set { _Interval = value; }
        }

        private void _BackWorker_ProgressChanged(
                    object sender,
                    System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void _BackWorker_DoWork(
                    object sender,
                    System.ComponentModel.DoWorkEventArgs e)
        {
            // A non-positive Interval falls back to the UpdateOccupyStockInterval option, then to
            // 1; for example, Interval 0 with an option value of 5 gives 5 minutes, a sleep of
            // 300000 ms.
            if (_Interval <= 0)
                _Interval = ConvertService.ConvertToInt(CacheManager.GetOption("UpdateOccupyStockInterval"));
            if (_Interval <= 0)
                _Interval = 1;

            while (true)
            {
                // Checked once per pass, so a stop takes effect only after the current sleep of up
                // to Interval minutes ends.
                if (_BackWorker.CancellationPending && _Stopped)
                {
                    e.Cancel = true;
                    return;
                }

                try
                {
                    // SmartSorting bills make no call, and any exception is swallowed so the loop
                    // keeps running.
                    if (_BillType == OccupyStockBillType.Sorting)
                        OccupyStock.UpdateOccupyStockDateTime("Sorting", _RegisterKey, _UserNo);
                }
                catch
                {
                }

                System.Threading.Thread.Sleep(_Interval * 60 * 1000);
            }
        }

        public void StartUpdateOccupyStock()
        {
            // A second start while running is ignored, since RunWorkerAsync throws on a busy
            // worker; one after a stop keeps the worker running.
            _Stopped = false;
            if (!this._BackWorker.IsBusy)
            {
                this._BackWorker.RunWorkerAsync();
            }
        }
        public void StopUpdateOccupyStock()
        {
            _Stopped = true;
            this._BackWorker.CancelAsync();
        }
    }
}
