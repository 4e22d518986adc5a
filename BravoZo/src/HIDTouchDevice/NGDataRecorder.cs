/*
 * Records touch-display signal samples as UTF-8 text lines in a file under a given directory.
 * Start marks recording and notes the start time, the first Record call creates the file named
 * from that time, later Record calls append, and Stop flushes and closes it. Each sample is an
 * NGTubSignalData, an immutable holder of time, axis, direction, pipe index and value that is set
 * once in its constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace HIDTouchDevice
{
    /// <summary>
    /// NG触覚ディスプレイのデータ記録＆解析を提供する実装クラス
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    public class NGDataRecorder
    {
        #region インスタンス変数

        /// <summary>
        /// ファイルの格納先ディレクトリパス
        /// </summary>
        private readonly string fileStoredDirectoryPath;

        /// <summary>
        /// 記録中のファイルストリーム
        /// </summary>
        private FileStream stream;

        /// <summary>
        /// 記録（録音）開始した日時
        /// </summary>
        private DateTime recordStartTime;

        /// <summary>
        /// 記録（録音）中か否かの値を参照・設定するプロパティ
        /// </summary>
        public bool Recording { get; private set; }

        #endregion

        #region 公開メソッド

        // データ記録クラスの初期化
        public NGDataRecorder(string fileStoredDirectoryPath)
        {
            // The directory is created here, so Record only has to create the file itself.
            this.fileStoredDirectoryPath = fileStoredDirectoryPath;

            // データ格納先ディレクトリが存在しない場合は、生成しておく
            if (!Directory.Exists(this.fileStoredDirectoryPath))
            { Directory.CreateDirectory(this.fileStoredDirectoryPath); }
        }

        // 記録（録画）の開始を指示する
        public void Start()
        {
            // A second Start while recording is ignored, so the current file and start time stay
            // in use.
            if (this.Recording) { return; }

            // 変数を初期化する
            this.stream = null;
            // The start time fixes the file name as "data" plus 14 digits (yyyyMMddHHmmss) plus
            // ".txt"; clearing the stream above makes the next Record open a new file.
            this.recordStartTime = DateTime.Now;
            this.Recording = true;
        }

        // 記録（録画）の終了を指示する
        public void Stop()
        {
            // Stop while not recording does nothing.
            if (!this.Recording) { return; }

            // The stream is still null if no Record call came after Start, hence the
            // null-conditional calls.
            this.stream?.Flush();
            this.stream?.Close();

            // From here on Record throws until Start is called again.
            this.Recording = false;
        }

        // １つのデータをファイルに記録する
        public void Record(NGTubSignalData data)
        {
            if (!this.Recording) { throw new InvalidOperationException("Stop中はRecordはできません。"); }

            // Each sample becomes one line; the stored zero-based index is written one-based, so
            // SignalIndex 0 appears as INDEX:1.
            var bytes = Encoding.UTF8.GetBytes(this.GetString(data) + "\r\n");
            // The file is opened lazily, so a Start and Stop with no data leaves no file behind.
            if (this.stream == null)
            { this.stream = new FileStream(Path.Combine(this.fileStoredDirectoryPath, $"data{this.recordStartTime:yyyyMMddHHmmss}.txt"), FileMode.Create, FileAccess.Write); }
            this.stream.Write(bytes, 0, bytes.Length);
            // Flushing after each write puts the data on disk even if Stop is never reached.
            this.stream.Flush();
        }

        // 複数のデータをファイルに記録する
        public void Record(IEnumerable<NGTubSignalData> dataList)
        {
            if (!this.Recording) { throw new InvalidOperationException("Stop中はRecordはできません。"); }
            // An empty batch returns before any file is opened.
            if (!dataList.Any()) { return; }

            var builder = new StringBuilder();
            // The whole batch is built into one string so it is written with a single write and
            // flush.
            dataList.ToList().ForEach(data => builder.AppendLine(this.GetString(data)));
            var bytes = Encoding.UTF8.GetBytes(builder.ToString());
            if (this.stream == null)
            { this.stream = new FileStream(Path.Combine(this.fileStoredDirectoryPath, $"data{this.recordStartTime:yyyyMMddHHmmss}.txt"), FileMode.Create, FileAccess.Write); }
            this.stream.Write(bytes, 0, bytes.Length);
            this.stream.Flush();
        }

        #endregion

        #region 非公開メソッド

        // データを文字列化する
        private string GetString(NGTubSignalData data) => $"TIME:{data.Timestamp}, AXIS:{data.Axis}, DIRECTION:{data.Direction}, INDEX:{data.SignalIndex + 1}, VALUE:{data.SignalValue}";

        #endregion
    }

    /// <summary>
    /// NG触覚ディスプレイの１データを提供するクラス
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    public class NGTubSignalData
    {
        #region インスタンス変数の定義

        /// <summary>
        /// データを作成した時刻
        /// </summary>
        private readonly DateTime timestamp;

        /// <summary>
        /// データの作成された軸情報
        /// </summary>
        private readonly Axis axis;

        /// <summary>
        /// データを送出したパイプ方向
        /// </summary>
        private readonly TubDirection direction;

        /// <summary>
        /// データを送出したパイプのインデックス
        /// </summary>
        private readonly int signalIndex;

        /// <summary>
        /// データの値
        /// </summary>
        private readonly int signalValue;

        /// <summary>
        /// データを作成した時刻
        /// </summary>
        public DateTime Timestamp { get => this.timestamp; }

        /// <summary>
        /// データの作成された軸情報
        /// </summary>
        public Axis Axis { get => this.axis; }

        /// <summary>
        /// データを送出したパイプ方向
        /// </summary>
        public TubDirection Direction { get => this.direction; }

        /// <summary>
        /// データを送出したパイプのインデックス
        /// </summary>
        public int SignalIndex { get => this.signalIndex; }

        /// <summary>
        /// データの値
        /// </summary>
        public int SignalValue { get => this.signalValue; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// フィールドの初期化を行うコンストラクタ
        /// </summary>
        /// <param name="timestamp">データを作成した時刻</param>
        /// <param name="axis">データの作成された軸情報</param>
        /// <param name="direction">データを送出したパイプ方向</param>
        /// <param name="signalIndex">データを送出したパイプのインデックス</param>
        /// <param name="signalValue">データの値</param>
        public NGTubSignalData(DateTime timestamp, Axis axis, TubDirection direction, int signalIndex, int signalValue)
        {
            // These readonly fields are assigned only here, so a sample cannot change after it is
            // built.
            this.timestamp = timestamp;
            this.axis = axis;
            this.direction = direction;
            this.signalIndex = signalIndex;
            this.signalValue = signalValue;
        }

        #endregion

    }
}
