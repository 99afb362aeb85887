/*
 * Runs one modem or controller operation, chosen at construction, on a BackgroundWorker and logs
 * its progress in the read-only text box. The constructors store the port, phone numbers, baud
 * rate, mode flags and optional payload. OnShown starts the worker, and worker_DoWork dispatches
 * on _action to one operation method, which talks through ModemSettingsForm.server when _isServer
 * is set and otherwise through ModemSettingsForm.Modbus, then records its outcome in Successfully.
 * Log text reaches the UI thread through ReportProgress and worker_ProgressChanged.
 * worker_RunWorkerCompleted copies a byte result into Data for the read actions, then closes the
 * window or shows the close button. The long reads (firmware upload, event log, archive) keep
 * their position in static ModemSettingsForm fields so that a later run can offer to resume.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZalviRa
{
    /// <summary>
    /// Класс для окна отображающего статус соединения с контроллером.
    /// </summary>
    public sealed partial class ModemStatusForm : Form
    {
        /// <summary>
        /// Поле содержит текст информационных сообщений.
        /// </summary>
        public string Logs = string.Empty;

        /// <summary>
        /// Тип операции
        /// </summary>
        private readonly ModemActions _action;

        /// <summary>
        /// Переменная указывает, успешно ли была закрыта сессия.
        /// </summary>
        public bool Successfully;

        /// <summary>
        /// Поле содержит параметры модема или-же критические параметры
        /// для модбас-сервера.
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// Флаг разрешения закрывать окно отображения статусов вручную.
        /// </summary>
        private bool _userShouldCloseWindow;

        /// <summary>
        /// Адрес сервера vcsd.
        /// </summary>
        private string _address = "modem-relay.example";

        /// <summary>
        /// Порт сервера vcsd.
        /// </summary>
        private readonly int _addressPort = 5201;

        /// <summary>
        /// Настройки адаптера.
        /// </summary>
        private readonly AdjusterSettings _adjuster;

        /// <summary>
        /// Полный путь к файлу прошивки.
        /// </summary>
        private string _firmware;

        /// <summary>
        /// Номер модема.
        /// </summary>
        private string _phone;

        /// <summary>
        /// Свой номер.
        /// </summary>
        private string _ownphone;

        /// <summary>
        /// Флаг истинен, если модем 2G, иначе модем 3G
        /// </summary>
        private bool _is2G;

        /// <summary>
        /// Строка содержащая номер com-порта
        /// </summary>
        private string _port;

        /// <summary>
        /// Скорость работы порта.
        /// </summary>
        private int _baudrate;

        /// <summary>
        /// Поле истинно, если сервер.
        /// </summary>
        private bool _isServer;

        /// <summary>
        /// Идентификатор станции.
        /// </summary>
        private byte idStation;

        /// <summary>
        /// Список сообщений.
        /// </summary>
        private readonly List<string> _listOfSms;

        /// <summary>
        /// Конструктор класса без указания действия с модемом.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        private ModemStatusForm(string phone, string port, string baudrate, bool is2G)
        {
            // Each construction replaces the shared abort event with a fresh, unsignalled one.
            // ModemStatusForm_FormClosing sets this event when the user closes the window
            // mid-operation, so a new form must not start with an earlier form's signal. Data and
            // Successfully start as null and false, so a caller sees failure unless the chosen
            // operation sets them.
            Program.AbortingOperation = new ManualResetEvent(false);
            Data = null;
            Successfully = false;
            // This is the default adapter configuration, built with two false arguments. Overloads
            // that receive their own AdjusterSettings assign it afterwards in their constructor
            // bodies, which replaces this default.
            _adjuster = new AdjusterSettings(false, false);
            // InitializeComponent creates the modemPhone and modemPort labels, so it has to run
            // before the assignments below that fill them.
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            _is2G = is2G;
            _phone = phone;
            _port = port;
            // Int32.Parse throws a FormatException or OverflowException for a baud rate that is
            // not a valid integer, so construction fails before the form can be shown. For
            // example, "9600" becomes 9600.
            _baudrate = Int32.Parse(baudrate);

            // The labels show the values the operations actually use. SaveModemSettings and
            // several other methods later read the port back from modemPort.Text rather than from
            // _port, so the two must stay equal.
            modemPhone.Text = _phone;
            modemPort.Text = _port;
        }

        /// <summary>
        /// Конструктор класса без указания действия для сервера.
        /// </summary>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="modemphone">Номер запрашиваемого модема</param>
        /// <param name="ownphone">Номер вызывающего модема</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="isServer">Истинен: если режим работы сервер, иначе ложь.</param>
        public ModemStatusForm(string port, string modemphone, string ownphone, string baudrate, bool isServer)
        {
            // This is the server-side base constructor. It repeats the client setup but also
            // stores the caller's own number and the server flag. _is2G keeps its default false
            // value, so the 2G-only operator query in Connect never runs for forms built this way.
            Program.AbortingOperation = new ManualResetEvent(false);
            Data = null;
            Successfully = false;
            _adjuster = new AdjusterSettings(false, false);

            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;

            _phone = modemphone;
            _ownphone = ownphone;
            _baudrate = Int32.Parse(baudrate);
            _port = port;
            // _isServer decides which shared link every operation uses (the server object when
            // true) and which reply lengths and data offsets the readers expect. The client
            // constructors never set it, so it stays false for them.
            _isServer = isServer;
            modemPhone.Text = _phone;
            modemPort.Text = _port;
        }

        /// <summary>
        /// Конструктор класса с указанием действия для сервера.
        /// </summary>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="modemphone">Номер запрашиваемого модема</param>
        /// <param name="ownphone">Номер вызывающего модема</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="isServer">Истинен: если режим работы сервер, иначе ложь.</param>
        /// <param name="action">Действие по работе с сервером.</param>
        public ModemStatusForm(string port, string modemphone, string ownphone, string baudrate, bool isServer, ModemActions action) :
            this(port, modemphone, ownphone, baudrate, isServer)
        {
            // _action is readonly and is assigned only in constructor bodies. A form built through
            // a constructor without an action parameter keeps the enum's zero value, and
            // worker_DoWork dispatches on that value like any other.
            _action = action;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с модемом для сервера.
        /// </summary>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="modemphone">Номер запрашиваемого модема</param>
        /// <param name="ownphone">Номер вызывающего модема</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="isServer">Истинен: если режим работы сервер, иначе ложь.</param>
        /// <param name="action">Действие по работе с сервером.</param>
        /// <param name="firmware">Полный путь к файлу прошивки.</param>
        public ModemStatusForm(string port, string modemphone, string ownphone, string baudrate, bool isServer, ModemActions action, string firmware) :
            this(port, modemphone, ownphone, baudrate, isServer)
        {
            // The firmware path is only stored here. Firmware() reads the file with
            // File.ReadAllBytes when the worker runs, so a missing or unreadable file shows up as
            // that method's error dialog rather than as a construction error.
            _action = action;
            _firmware = firmware;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с параметрами для сервера.
        /// </summary>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="modemphone">Номер запрашиваемого модема</param>
        /// <param name="ownphone">Номер вызывающего модема</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="isServer">Истинен: если режим работы сервер, иначе ложь.</param>
        /// <param name="action">Действие по работе с сервером.</param>
        /// <param name="array">Массив параметров</param>
        public ModemStatusForm(string port, string modemphone, string ownphone, string baudrate, bool isServer, ModemActions action, byte[] array) :
            this(port, modemphone, ownphone, baudrate, isServer)
        {
            // The array is cloned so that later changes by the caller do not reach the bytes the
            // operation writes. A null array leaves Data null.
            if (array != null)
            {
                Data = (byte[]) array.Clone();
            }
            _action = action;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с модемом для клиента.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        /// <param name="action">Действие по работе с контроллером.</param>
        public ModemStatusForm(string phone, string port, string baudrate, bool is2G, ModemActions action) :
            this(phone, port, baudrate, is2G)
        {
            // This is the client counterpart of the action constructors. It takes the direct-link
            // base constructor, so _isServer stays false and every operation uses
            // ModemSettingsForm.Modbus.
            _action = action;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с модемом для клиента.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        /// <param name="action">Действие по работе с контроллером.</param>
        /// <param name="adjuster">Настройки адаптера.</param>
        public ModemStatusForm(string phone, string port, string baudrate, bool is2G, ModemActions action, AdjusterSettings adjuster) :
            this(phone, port, baudrate, is2G)
        {
            // _adjuster is readonly, but a constructor body may still assign it, so this replaces
            // the default settings built by the chained constructor. WithoutModem and the other
            // flags of the passed object then steer the operations.
            _action = action;
            _adjuster = adjuster;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с модемом для клиента.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        /// <param name="action">Действие по работе с контроллером.</param>
        /// <param name="adjuster">Настройки адаптера.</param>
        /// <param name="firmware">Полный путь к файлу прошивки.</param>
        public ModemStatusForm(string phone, string port, string baudrate, bool is2G, ModemActions action, AdjusterSettings adjuster, string firmware) :
            this(phone, port, baudrate, is2G)
        {
            _firmware = firmware;
            _action = action;
            _adjuster = adjuster;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с sms.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        /// <param name="action">Действие по работе с контроллером.</param>
        /// <param name="listOfSms">Список SMS-сообщений.</param>
        public ModemStatusForm(string phone, string port, string baudrate, bool is2G, ModemActions action, List<string> listOfSms) :
            this(phone, port, baudrate, is2G)
        {
            // The caption and title are changed after the chained constructor has run
            // InitializeComponent, so they override the designer text. Only SendSMS reads
            // _listOfSms; every other action ignores it.
            label1.Text = "Номер абонента:";
            Text = "Отправка SMS...";
            _action = action;
            _listOfSms = listOfSms;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с уставками.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        /// <param name="action">Действие по работе с контроллером.</param>
        /// <param name="array">Массив уставок</param>
        public ModemStatusForm(string phone, string port, string baudrate, bool is2G, ModemActions action, byte[] array) :
            this(phone, port, baudrate, is2G)
        {
            // As in the server overload, the payload is copied, and a null array leaves Data null.
            // SaveModemSettings later indexes Data directly.
            if (array != null)
            {
                Data = (byte[]) array.Clone();
            }
            _action = action;
        }

        /// <summary>
        /// Конструктор класса с указанием действия по работе с уставками.
        /// </summary>
        /// <param name="phone">Номер модема</param>
        /// <param name="port">Номер COM-порта</param>
        /// <param name="baudrate">Скорость работы COM-порта</param>
        /// <param name="is2G">Истинен: 2G-модем, ложь - 3G-модем</param>
        /// <param name="action">Действие по работе с контроллером.</param>
        /// <param name="array">Массив уставок</param>
        /// <param name="adjuster">Настройки адаптера.</param>
        public ModemStatusForm(string phone, string port, string baudrate, bool is2G, ModemActions action, byte[] array, AdjusterSettings adjuster) :
            this(phone, port, baudrate, is2G)
        {
            // The payload copy is taken before the adapter settings replace the default, but the
            // order does not matter because the two are independent. Both are only read once the
            // worker runs.
            if (array != null)
            {
                Data = (byte[]) array.Clone();
            }
            _adjuster = adjuster;
            _action = action;
        }

        /// <summary>
        /// Запуск операции при первом показе окна.
        /// </summary>
        /// <param name="e">Аргументы события</param>
        protected override void OnShown(EventArgs e)
        {
            // OnShown is raised only the first time the form is displayed, so each form starts
            // exactly one run of the worker. Calling RunWorkerAsync a second time while the worker
            // is busy would throw.
            base.OnShown(e);
            // The operation starts only once the window is shown, so a message box it opens is not
            // disabled by this modal window.
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Запись в лог текста.
        /// </summary>
        /// <param name="isCanceled">Истинен, если было прерывание операции.</param>
        /// <param name="text">Текст</param>
        private void AddMessage(bool isCanceled, ref string text)
        {
            // When the operation is not cancelled, text goes through ReportProgress and is
            // marshalled to the UI thread. When it is cancelled, the text is appended directly,
            // because that path is taken by Disconnect(true) from worker_RunWorkerCompleted, which
            // already runs on the UI thread after the worker has finished.
            if (!isCanceled)
            {
                AddMessage(ref text);
            }
            else
            {
                listOfActions.AppendText(text); 
            }
            // The caller's variable is cleared so that a later AddMessage call on the same
            // variable does not log the same reply a second time.
            text = "";
        }

        /// <summary>
        /// Запись в лог текста.
        /// </summary>
        /// <param name="text">Текст</param>
        private void AddMessage(ref string text)
        {
            // Reports the text and clears the caller's variable. It is used after GSM commands
            // that fill a ref string with the modem's reply.
            AddMessage(text);
            text = "";
        }

        /// <summary>
        /// Запись в лог текста.
        /// </summary>
        /// <param name="isCanceled">Истинен, если было прерывание операции.</param>
        /// <param name="text">Текст</param>
        private void AddMessage(bool isCanceled, string text)
        {
            // This is the non-ref form of the cancellation-aware overload. It always sends
            // progress code 0, which worker_ProgressChanged appends as plain text.
            if (!isCanceled)
            {
                worker.ReportProgress(0, text);
            }
            else
            {
                listOfActions.AppendText(text);
            }
        }
        
        /// <summary>
        /// Запись в лог текста.
        /// </summary>
        /// <param name="text">Текст</param>
        private void AddMessage(string text)
        {
            // Progress code 0 carries plain log text. Only code 2 is skipped by
            // worker_ProgressChanged.
            worker.ReportProgress(0, text);
        }

        /// <summary>
        /// Запись в лог текста и установка таймера отображения
        /// </summary>
        /// <param name="text">Текст</param>
        private void AddMessageAndUpdateTimer(string text)
        {
            // Progress code 1 marks text that should also refresh a display timer.
            // worker_ProgressChanged treats it exactly like code 0 and appends the text.
            worker.ReportProgress(1, text);
        }

        /// <summary>
        /// Обновить таймер
        /// </summary>
        private void UpdateTimer()
        {
            // Progress code 2 carries no text, and worker_ProgressChanged returns before casting
            // UserState for it.
            worker.ReportProgress(2);
        }

        /// <summary>
        /// Проверка ответа модема на запрос записи.
        /// </summary>
        /// <param name="modbus">Класс для работы с модбас-контроллером.</param>
        private void CheckResponseAtModem(ModbusProvider modbus)
        {
            // Every path through this method throws, so callers use it as the failure exit after a
            // missing or wrongly sized reply. The remaining steps of the calling operation are
            // then skipped, and that operation's catch reports the message.
            string s = "";

            // In server mode and without a modem no AT probe is attempted; a plain transfer error
            // is raised instead.
            if (_isServer)
            {
                throw new Exception("Сбой при передаче данных!");
            }
            if (_adjuster.WithoutModem)
            {
                throw new Exception("Сбой при передаче данных!");
            }
            AddMessage("\nПроверка командного режима...");
            // The AT probe decides only which message is thrown. A true result from GSMCheckAT
            // leads to the "no link with modem, try again" text, a false one to "data not
            // received". In both cases the probe's reply is logged first.
            if (modbus.GSMCheckAT(ref s))
            {
                AddMessage(ref s);
                throw new Exception("Нет связи с модемом!\nПопробуйте снова.");
            }
            AddMessage(ref s);
            throw new Exception("Данные не получены!");
        }

        /// <summary>
        /// Чтение текстового лога из контроллера.
        /// </summary>
        private void GetLogs()
        {
            // The log area is 3000 bytes, read as 1500 16-bit input registers starting at register
            // 0. adr counts bytes, so the register sent is adr / 2, and the loop ends once adr
            // reaches 3000.
            const int len = 3000;
            const int startAddr = 0;
            int adr = startAddr;
            // size is the request length in registers. It halves after every bad reply, down to a
            // floor of 10, and doubles after every good one, up to 120. For example, repeated
            // failures go 120, 60, 30, 15, then 7 clamped to 10.
            int size = 120;
            int percentPrev = 0;
            byte tryCount = 0;
            List<byte> response = new List<byte>();
            List<byte> log = new List<byte>();
            // Log reading always uses the GSM Modbus object, even for a form built in server mode.
            ModbusGsm modbus = ModemSettingsForm.Modbus;

            try
            {
                AddMessageAndUpdateTimer("Чтение лога с модема...\n");
                // Without a modem, the serial port is reopened on the form's port and speed so the
                // controller is addressed directly.
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    modbus.Connect(_port, _baudrate);
                }
                AddMessageAndUpdateTimer(String.Format("<-> Размер пакета (слов): {0}\n", size));
                do
                {
                    // l is the number of registers still unread, capped at size. For example, at
                    // adr 2880 it is 1500 − 1440 = 60, so a size of 120 is trimmed to 60 and the
                    // last request reads exactly to the end.
                    int l = 1500 - adr / 2;
                    if (l >= size)
                    {
                        l = size;
                    }
                    int startRegister = adr / 2;
                    // Station 252 (0xFC) is read with function 4, and the start register and count
                    // are each split into a high and a low byte. For example, register 300 is sent
                    // as 1, 44.
                    response = modbus.GetFunction(
                        252, 
                        4, 
                        (byte)(startRegister >> 8), 
                        (byte)(startRegister & 255), 
                        (byte)(l >> 8), 
                        (byte)(l & 255));

                    // The cancellation check comes after the request returns, so a cancelled read
                    // ends cleanly between packets. Successfully keeps its false value in that
                    // case.
                    if (worker.CancellationPending)
                    {
                        return;
                    }

                    // A good reply holds 5 framing bytes plus 2 bytes per register: station,
                    // function and byte count before the data, and a 2-byte checksum after it. For
                    // example, 120 registers give 245 bytes. Anything else, including null, counts
                    // as a failure.
                    if (response == null || response.Count != (5 + l * 2))
                    {
                        // Retries are counted only once size has reached the floor of 10. Halving
                        // from a larger size just logs the new size and resets tryCount. The
                        // seventh consecutive failure at size 10 aborts the whole read.
                        size /= 2;
                        if (size < 10)
                        {
                            size = 10;

                            tryCount++;
                            AddMessageAndUpdateTimer(String.Format("Ошибка получения (адрес:{0}). Повтор №{1}\n", adr, tryCount));

                            if (tryCount > 6)
                            {
                                AddMessageAndUpdateTimer("Ошибка получения одной из частей лога!");
                                throw new Exception("Ошибка получения одной из частей лога!");
                            }
                        }
                        else
                        {
                            AddMessageAndUpdateTimer(String.Format("Ошибка получения (адрес:{0})\n", adr));
                            AddMessageAndUpdateTimer(String.Format("<-- Размер пакета (слов): {0}\n", size));
                            tryCount = 0;
                        }
                    }
                    else
                    {
                        // The data starts at offset 3, after the header; the two checksum bytes at
                        // the end are not copied.
                        log.AddRange(response.GetRange(3, l * 2));

                        adr += l * 2;
                        tryCount = 0;
                        // After a success the size doubles. A result above 120 is clamped
                        // silently, while any other new size is logged. For example, 15 to 30 is
                        // logged, but 120 to 240 is clamped back to 120 with no message.
                        size *= 2;

                        if (size > 120)
                        {
                            size = 120;
                        }
                        else
                        {
                            AddMessageAndUpdateTimer(String.Format("--> Размер пакета (слов): {0}\n", size));
                        }

                        // The percentage uses integer division of bytes read by 3000, and a line
                        // is logged only when it changes. For example, adr 1500 gives 50.
                        int percent = adr * 100 / len;
                        if (percent != percentPrev)
                        {
                            AddMessageAndUpdateTimer(String.Format("{0}%\n", percent));
                            percentPrev = percent;
                        }
                    }
                } while (adr < len);

                // Carriage returns are dropped first. Each remaining byte is then either kept or
                // rendered as hex: printable ASCII (0x20–0x7E) and line feeds stay characters, and
                // every other byte becomes two upper-case hex digits followed by a space. For
                // example, 0x09 becomes "09 ".
                log.RemoveAll(s => s == 13);
                Logs = "";
                for (int i = 0; i < log.Count; i++)
                {
                    if (log[i] <= 0x1f ||
                        log[i] >= 0x7f)
                    {
                        if (log[i] != 0x0a)
                        {
                            Logs += log[i].ToString("x2").ToUpper() + " ";
                        }
                        else
                        {
                            Logs += (char)log[i];
                        }
                    }
                    else
                    {
                        Logs += (char)log[i];
                    }
                }
                // Success is set only after the whole 3000-byte area has been read and converted.
                // Any exception, including the seventh retry failure, lands in the catch below.
                Successfully = true;
            }
            catch (Exception ex)
            {
                // The dialog is shown from the worker thread. Successfully is false afterwards and
                // Logs keeps whatever it held before this call.
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
        }

        /// <summary>
        /// Перепрошивка модема.
        /// </summary>
        private void Firmware()
        {
            // The upload runs in three resumable steps. Step 0 sends the image in chunks, step 1
            // asks the modem for its checksum and compares it, and step 2 sends a restart. The
            // step, byte address and percentage are kept in static ModemSettingsForm fields, and
            // step 3 marks an image that either finished or was rejected.
            const int startAddr = 0;
            int adr = startAddr;
            int minSize = 30;
            // Chunk sizes are in bytes. A chunk starts at the maximum (1024 through the server,
            // 240 directly), halves after a rejected chunk down to 30, and doubles after an
            // accepted one back up to the maximum.
            int maxSize = _isServer ? 1024 : 240;
            int size = maxSize;
            int percentPrev = 0;
            int step = 0;
            byte tryCount = 0;
            List<byte> dataTmp;
            ModbusProvider modbus = _isServer ? ModemSettingsForm.server : ModemSettingsForm.Modbus;

            try
            {
                AddMessageAndUpdateTimer(String.Format("Прошивка модема: {0}\n", _firmware));
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    modbus.Connect(_port, _baudrate);
                }
                // The whole image is held in memory, and len is its byte count. A missing file
                // throws here, before any data is sent, and is reported by the catch.
                List<byte> data = new List<byte>(File.ReadAllBytes(_firmware));
                int len = data.Count;
                //Меняем программу модема
                if (ModemSettingsForm.SavedPhone.Equals(_phone) &&
                    ModemSettingsForm.SavedFirmware.Equals(_firmware) &&
                    ModemSettingsForm.SavedFirmwareStep != 3)
                {
                    // Resuming is offered only when the phone and file match the previous run,
                    // that run stopped before step 3, and some progress was saved (a non-zero step
                    // or address). Answering No, or any mismatch, leaves adr, step and percentPrev
                    // at zero, so the upload starts over.
                    if (ModemSettingsForm.SavedFirmwareStep != 0 || 
                        ModemSettingsForm.SavedAddress != 0)
                    {
                        if (MessageBox.Show(
                            "Вы хотите продолжить прошивку?\n" +
                            "Иначе она будет запущена заново?",
                            "Продолжить прошивку...",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) ==
                            DialogResult.Yes)
                        {
                            adr = ModemSettingsForm.SavedAddress;
                            percentPrev = ModemSettingsForm.SavedPercentPrev;
                            step = ModemSettingsForm.SavedFirmwareStep;
                        }
                    }
                }
                // Starting step 0 records the phone and file so a later run can recognise an
                // interrupted upload of the same image to the same modem.
                if (step == 0)
                {
                    ModemSettingsForm.SavedPhone = _phone;
                    ModemSettingsForm.SavedFirmware = _firmware;
                    ModemSettingsForm.SavedFirmwareStep = 0;

                    AddMessageAndUpdateTimer(String.Format("<-> Размер передачи: {0}\n", maxSize));
                    do
                    {
                        // l is the remaining byte count, capped at size. For example, with len
                        // 1000, adr 960 and size 240, the last chunk is 40 bytes.
                        int l = len - adr;
                        if (l >= size)
                        {
                            l = size;
                        }
                        dataTmp = data.GetRange(adr, l);

                        // Request 1019 (2020 through the server) with 0 as its second argument
                        // carries one chunk and its byte address. A null result means the chunk
                        // was not accepted.
                        dataTmp = (modbus.GetFunctionPackage1019(
                            _isServer ? 2020 : 1019, 
                            0,
                            adr,
                            dataTmp));

                        if (worker.CancellationPending)
                        {
                            return;
                        }

                        // A rejected chunk is retried from the same address with half the size.
                        // Retries are counted only at the 30-byte floor, and the seventh
                        // consecutive failure there aborts.
                        if (dataTmp == null)
                        {
                            size /= 2;
                            if (size < minSize)
                            {
                                size = minSize;
                                tryCount++;
                                AddMessageAndUpdateTimer(String.Format("Ошибка передачи (адрес:{0}). Повтор №{1}\n", adr, tryCount));
                                if (tryCount > 6)
                                {
                                    AddMessageAndUpdateTimer("Ошибка передачи одной из частей прошивки!");
                                    throw new Exception("Ошибка передачи одной из частей прошивки!");
                                }
                            }
                            else
                            {
                                AddMessageAndUpdateTimer(String.Format("Ошибка передачи (адрес:{0})\n", adr));
                                AddMessageAndUpdateTimer(String.Format("<-- Размер передачи: {0}\n", size));
                                tryCount = 0;
                            }
                        }
                        else
                        {
                            adr += l;
                            tryCount = 0;
                            // The address is saved after every accepted chunk, so a cancellation
                            // or failure resumes at the first unconfirmed byte. The percentage
                            // saved here is the value from before this chunk.
                            ModemSettingsForm.SavedPercentPrev = percentPrev;
                            ModemSettingsForm.SavedAddress = adr;
                            size *= 2;

                            if (size > maxSize)
                            {
                                size = maxSize;
                            }
                            else
                            {
                                AddMessageAndUpdateTimer(String.Format("--> Размер передачи: {0}\n", size));
                            }

                            // Integer percentage of bytes sent; for example, adr 480 of 1200 gives
                            // 40. A line is logged only when the value changes.
                            int percent = adr * 100 / len;
                            if (percent != percentPrev)
                            {
                                AddMessageAndUpdateTimer(String.Format("{0}%\n", adr * 100 / len));
                                percentPrev = percent;
                            }
                        }
                    } while (adr < len);

                    // The step is advanced both locally and in the saved state, so a failure in
                    // the checksum step resumes there without resending the image.
                    step = ModemSettingsForm.SavedFirmwareStep = 1;
                }

                if (step == 1)
                {
                    // The image must be at least 256 bytes long. Bytes 250–251 hold the expected
                    // checksum with the low byte first, and bytes 0xFC–0xFF give a little-endian
                    // 32-bit address that is sent with request 1. For example, bytes 00 10 00 00
                    // give 0x1000. A shorter file throws and is reported.
                    List<byte> crc = data.GetRange(250, 2);
                    //контролим контрольную сумму
                    AddMessageAndUpdateTimer("Проверка контрольной суммы...");
                    int addr = data[0xfc] + (data[0xfd] << 8) + (data[0xfe] << 16) + (data[0xff] << 24);
                    dataTmp = modbus.GetFunctionPackage1019(
                        _isServer ? 2020 : 1019, 
                        1,
                        addr, 
                        new List<byte>());

                    if (worker.CancellationPending)
                    {
                        return;
                    }

                    if (dataTmp == null)
                    {
                        throw new Exception("Ошибка передачи одной из частей прошивки!");
                    }

                    // In the modem's checksum reply, offset 7 holds the high byte and offset 8 the
                    // low byte; they are compared crosswise with the image's low-first pair.
                    byte hi = dataTmp[7];
                    byte lo = dataTmp[8];

                    // On a mismatch the saved step becomes 3 and the address 0, so the next run
                    // does not offer to resume this image and starts the upload from scratch.
                    if (crc[0] != lo || crc[1] != hi)
                    {
                        ModemSettingsForm.SavedFirmwareStep = 3;
                        ModemSettingsForm.SavedAddress = 0;
                        throw new Exception("Неправильная CRC прошивки!");
                    }

                    step = ModemSettingsForm.SavedFirmwareStep = 2;
                }

                if (step == 2)
                {
                    //Отправка команды перезагрузки модема
                    AddMessageAndUpdateTimer("Перезапуск модема...");
                    // Request 2, with address 0 and an empty payload, restarts the modem. Once it
                    // is accepted, step 3 and address 0 mark the upload as complete.
                    dataTmp = modbus.GetFunctionPackage1019(_isServer ? 2020 : 1019, 2, 0, new List<byte>());
                    if (worker.CancellationPending)
                    {
                        return;
                    }

                    if (dataTmp == null)
                    {
                        throw new Exception("Ошибка перезапуска модема!");
                    }
                    ModemSettingsForm.SavedFirmwareStep = 3;
                    ModemSettingsForm.SavedAddress = 0;
                }
                Successfully = true;
            }
            catch (Exception ex)
            {
                // On failure the saved step and address stay as they were, which lets the next run
                // with the same phone and file offer to continue.
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
        }

        /// <summary>
        /// Запись параметров модема.
        /// </summary>
        private void SaveModemSettings()
        {
            // Writes fixed slices of Data back to station 0xFC with function 16. Each slice starts
            // at a byte offset equal to twice its register number, and the register count is
            // buffer.Count / 2; for example, bytes 66–199 go to register 33 as 67 registers. This
            // is the layout that GetModemSettings produces, so Data must be at least 452 bytes
            // long, or 696 when the extra block is written. An index out of range throws and is
            // reported.
            const byte idstation = 0xfc;
            List<byte> buffer = new List<byte>();
            List<byte> response;
            ModbusProvider modbus = _isServer ? ModemSettingsForm.server : ModemSettingsForm.Modbus;

            try
            {
                AddMessageAndUpdateTimer("Запись параметров модема");
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    // The port is taken from the label, which the constructors set to the same
                    // value as _port.
                    modbus.Connect(modemPort.Text, _baudrate);
                }

                // Bytes 20–51 (32 bytes) go to register 10 as 16 registers. The start register is
                // passed as a high byte and a low byte (0, 10).
                for (int i = 20; i <= 51; i++)
                {
                    buffer.Add(Data[i]);
                }
                response = modbus.GetFunction(
                    idstation,
                    16, 0, 10, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                // A missing or empty reply goes to CheckResponseAtModem, which always throws, so
                // every later write is skipped and nothing is partly reported as success.
                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                // Each accepted block writes a single dot to the log, so the dots count the blocks
                // written.
                AddMessageAndUpdateTimer(".");

                buffer.Clear();
                for (int i = 66; i <= 199; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 33, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                AddMessageAndUpdateTimer(".");

                buffer.Clear();
                for (int i = 210; i <= 215; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 105, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                AddMessageAndUpdateTimer(".");

                buffer.Clear();
                for (int i = 228; i <= 249; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 114, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                AddMessageAndUpdateTimer(".");

                buffer.Clear();
                for (int i = 250; i <= 365; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 125, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                AddMessageAndUpdateTimer(".");

                buffer.Clear();
                for (int i = 366; i <= 383; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 183, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                AddMessageAndUpdateTimer(".");

                buffer.Clear();
                for (int i = 412; i <= 451; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 206, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }
                AddMessageAndUpdateTimer(".");

                buffer.Clear();

                // Bytes 52–53 form a big-endian value. From 0x1FE upward, the 100-byte block at
                // register 0x3048 (bytes 596–695) is also written. For example, bytes 01 FE give
                // 510 and include the block, while 01 FD leaves it out.
                int idimage = Data[52] * 256 + Data[53];

                if (idimage >= 0x1FE)
                {
                    for (int i = 596; i <= 695; i++)
                    {
                        buffer.Add(Data[i]);
                    }

                    response = modbus.GetFunction(
                        idstation,
                        16, 48, 72, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                    if (worker.CancellationPending)
                    {
                        return;
                    }

                    if (response == null || response.Count == 0)
                    {
                        CheckResponseAtModem(modbus);
                    }
                    AddMessageAndUpdateTimer(".");

                    buffer.Clear();
                }

                // Bytes 202–203 go as a single register to register 101, after all the block
                // writes.
                for (int i = 202; i <= 203; i++)
                {
                    buffer.Add(Data[i]);
                }

                response = modbus.GetFunction(
                    idstation,
                    16, 0, 101, 0, (byte)(buffer.Count / 2), buffer.ToArray());

                if (worker.CancellationPending)
                {
                    return;
                }

                if (response == null || response.Count == 0)
                {
                    CheckResponseAtModem(modbus);
                }

                // Four single-register writes (function 6) follow only without a modem or when
                // SaveAll is set, and each is gated by its own flag: bytes 0–1 to register 0,
                // 56–57 to 28, 62–63 to 31, and 64–65 to 32. This keeps the byte = 2 × register
                // layout.
                if (_adjuster.WithoutModem ||
                    _adjuster.SaveAll)
                {
                    if (_adjuster.ChangeInternalTemp)
                    {
                        AddMessageAndUpdateTimer(".");
                        // The value is assembled big-endian; for example, Data[0] = 0x01 and
                        // Data[1] = 0x2C give 300.
                        int data = Data[0] * 256 + Data[1];
                        response = modbus.GetFunctionPackage(idstation, 6, 0, data);
                        if (worker.CancellationPending)
                        {
                            return;
                        }

                        if (response == null || response.Count == 0)
                        {
                            CheckResponseAtModem(modbus);
                        }
                    }
                    if (_adjuster.ChangeIdNum)
                    {
                        AddMessageAndUpdateTimer(".");
                        int data = Data[56] * 256 + Data[57];
                        response = modbus.GetFunctionPackage(idstation, 6, 28, data);
                        if (worker.CancellationPending)
                        {
                            return;
                        }

                        if (response == null || response.Count == 0)
                        {
                            CheckResponseAtModem(modbus);
                        }
                    }
                    if (_adjuster.ChangeUbat)
                    {
                        AddMessageAndUpdateTimer(".");
                        int data = Data[62] * 256 + Data[63];
                        response = modbus.GetFunctionPackage(idstation, 6, 31, data);
                        if (worker.CancellationPending)
                        {
                            return;
                        }

                        if (response == null || response.Count == 0)
                        {
                            CheckResponseAtModem(modbus);
                        }
                    }
                    if (_adjuster.ChangeUext)
                    {
                        AddMessageAndUpdateTimer(".");
                        int data = Data[64] * 256 + Data[65];
                        response = modbus.GetFunctionPackage(idstation, 6, 32, data);
                        if (worker.CancellationPending)
                        {
                            return;
                        }

                        if (response == null || response.Count == 0)
                        {
                            CheckResponseAtModem(modbus);
                        }
                    }
                }

                // The final line is logged only when every write, including the optional ones, got
                // a reply.
                AddMessageAndUpdateTimer(".\nOK\n");

                Successfully = true;
            }
            catch (Exception ex)
            {
                // Null or short Data, a port error, or CheckResponseAtModem's exception all end
                // here with Successfully false.
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
        }

        /// <summary>
        /// Получение параметров модема
        /// </summary>
        /// <returns>Массив параметров модема</returns>
        private byte[] GetModemSettings()
        {
            // Reads four register ranges from station 0xFC with function 3 and concatenates their
            // data bytes: registers 0–99 (200 bytes), 100–198 (198 bytes), 199–297 (198 bytes),
            // and 50 registers from 0x3048 (100 bytes). The result is a 696-byte array in which,
            // for the first 596 bytes, byte 2n holds register n. SaveModemSettings relies on this
            // layout.
            const byte idstation = 0xfc;
            List<byte> response;
            List<byte> data = new List<byte>();
            ModbusProvider modbus = _isServer ? ModemSettingsForm.server : ModemSettingsForm.Modbus;

            try
            {
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    modbus.Connect(modemPort.Text, _baudrate);
                }
                AddMessageAndUpdateTimer("Запрос параметров модема...\n");

                // The start address and count are passed as high/low byte pairs, so (0, 0, 0, 100)
                // reads 100 registers from register 0.
                response = modbus.GetFunction(idstation, 3, 0, 0, 0, 100);
                if (worker.CancellationPending)
                {
                    return null;
                }

                // A good reply is the data plus 5 framing bytes. Anything else, including null,
                // throws through CheckResponseAtModem before GetRange is reached.
                if (response == null || response.Count != 200 + 5)
                {
                    CheckResponseAtModem(modbus);
                }

                // The data starts after the 3-byte header; the 2 checksum bytes are dropped.
                data.AddRange(response.GetRange(3, 200));

                response = modbus.GetFunction(idstation, 3, 0, 100, 0, 99);
                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null || response.Count != 198 + 5)
                {
                    CheckResponseAtModem(modbus);
                }

                data.AddRange(response.GetRange(3, 198));

                response = modbus.GetFunction(idstation, 3, 0, 199, 0, 99);
                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null || response.Count != 198 + 5)
                {
                    CheckResponseAtModem(modbus);
                }

                data.AddRange(response.GetRange(3, 198));

                // Bytes 0x30 and 0x48 form start register 0x3048, and 0x32 is a count of 50
                // registers, giving 100 data bytes.
                response = modbus.GetFunction(idstation, 3, 0x30, 0x48, 0, 0x32);
                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null || response.Count != 100 + 5)
                {
                    CheckResponseAtModem(modbus);
                }
                data.AddRange(response.GetRange(3, 100));
                AddMessageAndUpdateTimer("OK\n");

                // Success and the array are returned only when all four reads passed their length
                // checks. Cancellation returns null with Successfully left untouched.
                Successfully = true;
                return data.ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
            // This is reached only after the catch, so every failure returns null.
            return null;
        }

        /// <summary>
        /// Получение аналогового протокола из ведомого.
        /// Читаются регистры:
        /// Причина и время пуска
        /// Значение аналоговых выходов
        /// Состояние дискретных входов
        /// Состояние выходов управления
        /// Состояние счетчиков
        /// Значения измерений и состояние блокировок сигнализации
        /// Длительность фаз пуска
        /// Контроль цепей управления
        /// Управление коммутатором
        /// </summary>
        /// <param name="idstation">Номер ведомого</param>
        /// <param name="function">Функция</param>
        /// <param name="adr">Адрес</param>
        /// <param name="quantity">Количество</param>
        /// <returns>Список байт</returns>
        private List<byte> GetFunction2B(byte idstation, byte function, int adr, int quantity)
        {
            // Reads quantity + 1 registers from adr with the given function and returns only the
            // data bytes. Server replies put the data at offset 9 and add no bytes after it;
            // direct replies put it at offset 3 with a 2-byte checksum after it.
            ModbusProvider modbus = _isServer ? ModemSettingsForm.server : ModemSettingsForm.Modbus;
            List<byte> response = new List<byte>();
            List<byte> data = new List<byte>();

            // Full 120-register reads are taken while more than 120 remain. For example, quantity
            // 250 reads 120 and 120, leaving 10, and the final call then asks for 11 registers
            // because of the increment below.
            while (quantity > 120)
            {
                // The address's high byte is shifted out, and the cast to byte keeps its low byte;
                // for example, adr 300 is sent as 1, 44.
                response = modbus.GetFunction(idstation, function, (byte)(adr >> 8), (byte)(adr), 0, 120);
                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null ||
                    response.Count != (_isServer ? 240 + 9 : 240 + 5))
                {
                    CheckResponseAtModem(modbus);
                }

                // The data is copied at the header offset for the current mode, and adr moves on
                // by the 120 registers just read.
                data.AddRange(_isServer ? response.GetRange(9, 240) : response.GetRange(3, 240));
                adr += 120;
                quantity -= 120;
            }
            // The increment makes the final read include the register at adr + quantity, so the
            // total returned is (quantity + 1) × 2 bytes.
            quantity++;
            // The count is sent as a single low byte plus a zero high byte here. The
            // final count must therefore stay at or below 255 after the increment, which the
            // 120-register loop guarantees.
            response = modbus.GetFunction(idstation, function, (byte)(adr >> 8), (byte)(adr), 0, (byte)quantity);

            if (worker.CancellationPending)
            {
                return null;
            }

            // The expected length uses the incremented count. A mismatch or null reply throws
            // through CheckResponseAtModem.
            if (response == null ||
                response.Count != (_isServer ? quantity * 2 + 9 : quantity * 2 + 5))
            {
                CheckResponseAtModem(modbus);
            }

            data.AddRange(_isServer ? response.GetRange(9, quantity * 2) : response.GetRange(3, quantity * 2));

            return data;
        }


        /// <summary>
        /// Получение записей журнала событий.
        /// </summary>
        /// <returns>Массив записей</returns>
        private byte[] GetEventLog()
        {
            // Builds the event-log image: a 256-byte header of controller data, two register areas
            // read through GetFunction2B, and then the records of every log file, fetched with
            // Modbus function 20 (read file record) in requests of at most 120 records. Progress
            // and the bytes gathered so far are stored in ModemSettingsForm, so an interrupted
            // read can resume.
            const byte maxquantity = 120;
            ModbusProvider modbus = _isServer ? ModemSettingsForm.server : ModemSettingsForm.Modbus;
            List<byte> response = new List<byte>();
            List<byte> data = new List<byte>();
            int percent = 0, fileId = 0, fileCount = 0;
            byte adrLow = 0;
            // Each file is read as 256 records. quantityRecord counts the records still to read in
            // the current file, and adrLow is the next record number, held in a byte.
            int quantityRecord = 256;
            bool isLastFile = false;

            try
            {
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    modbus.Connect(modemPort.Text, _baudrate);
                }
                AddMessageAndUpdateTimer("Чтение информации о контроллере...");
                // A saved file index of 0 means nothing to resume, so a read that stopped inside
                // the first file always restarts from the header.
                if (ModemSettingsForm.SavedEventLogFile != 0)
                {
                    if (MessageBox.Show(
                        "Вы хотите продолжить чтение журнала хронологии?\n" +
                        "В ином случае он начнет считываться заново.",
                        "Чтение хронологии...",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                    {
                        fileId = ModemSettingsForm.SavedEventLogFile;
                        // On resume, data becomes the saved list itself rather than a copy, so new
                        // records are appended to the stored list.
                        data = ModemSettingsForm.SavedEventLog;
                        adrLow = ModemSettingsForm.SavedRecordAddress;
                        quantityRecord = ModemSettingsForm.SavedQuantityRecord;
                        percent = ModemSettingsForm.SavedPercent;
                        fileCount = ModemSettingsForm.SavedQuantityFiles;
                    }
                }

                // The header is 4 zero bytes, 48 bytes from part 2, 36 from part 1, 4 zero bytes
                // and 8 from part 3, which makes 100 bytes, and it is then padded with zeros to
                // 256.
                if (fileId == 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        data.Add(0);
                    }
                    response = modbus.GetFunction2BPart2Package(idStation);
                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    // Each part's reply is its data plus 14 framing bytes through the server, with
                    // the data at 0x0E, or plus 10 directly, with the data at 8.
                    if (response == null || response.Count != (_isServer ? 48 + 14 : 48 + 10))
                    {
                        CheckResponseAtModem(modbus);
                    }

                    data.AddRange(_isServer ? response.GetRange(0xe, 48) : response.GetRange(8, 48));

                    response = modbus.GetFunction2BPart1Package(idStation);

                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    if (response == null || response.Count != (_isServer ? 36 + 14 : 36 + 10))
                    {
                        CheckResponseAtModem(modbus);
                    }
                    data.AddRange(_isServer ? response.GetRange(0xe, 36) : response.GetRange(8, 36));

                    for (int i = 0; i < 4; i++)
                    {
                        data.Add(0);
                    }

                    response = modbus.GetFunction2BPart3Package(idStation);

                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    if (response == null || response.Count != (_isServer ? 8 + 14 : 8 + 10))
                    {
                        CheckResponseAtModem(modbus);
                    }

                    data.AddRange(_isServer ? response.GetRange(0xe, 8) : response.GetRange(8, 8));


                    // data.ToArray().Length equals the current count, so the padding loop fills
                    // the header up to exactly 256 bytes.
                    for (int i = data.ToArray().Length; i < 256; i++)
                    {
                        data.Add(0);
                    }
                    // Start and count for both area reads come from the header just built: bytes
                    // 18–19 and 22–23 for function 4, and bytes 6–7 and 10–11 for function 3, all
                    // big-endian. For example, 00 64 and 00 0A read 11 registers from register
                    // 100.
                    data.AddRange(GetFunction2B(
                            idStation, 4, data[18] * 256 + data[19], data[22] * 256 + data[23]));
                    data.AddRange(GetFunction2B(
                        idStation, 3, data[6] * 256 + data[7], data[10] * 256 + data[11]));

                    // The number of log files comes from header bytes 94–95 and is saved so a
                    // resumed run knows where the loop ends.
                    fileCount = data[94] * 256 + data[95];
                    ModemSettingsForm.SavedQuantityFiles = fileCount;
                }
                AddMessageAndUpdateTimer("\nЧтение журнала событий...\n");
                while (fileId < fileCount)
                {
                    // Full 120-record requests are sent while at least 120 records remain in the
                    // file. Starting from 256, this reads records 0–119 and 120–239 and leaves 16
                    // records at address 240.
                    while (quantityRecord >= maxquantity)
                    {
                        // The sub-request bytes are: byte count 7, reference type 6, file number
                        // as a high/low pair, record number 0/adrLow, and record count 0/120.
                        response = (modbus.GetFunction14(idStation, 20, 7, 6, (byte)(fileId >> 8), (byte)(fileId), 0, adrLow, 0, maxquantity));
                        if (worker.CancellationPending)
                        {
                            ModemSettingsForm.SavedEventLogFile = fileId;
                            ModemSettingsForm.SavedEventLog = data;
                            ModemSettingsForm.SavedRecordAddress = adrLow;
                            ModemSettingsForm.SavedQuantityRecord = quantityRecord;
                            ModemSettingsForm.SavedPercent = percent;
                            return null;
                        }

                        // A full reply holds 240 data bytes plus 11 bytes through the server, with
                        // the data at 0x0B, or plus 7 directly, with the data at 5.
                        if (response == null ||
                            response.Count != (_isServer ? 120 * 2 + 11 : 120 * 2 + 7))
                        {
                            CheckResponseAtModem(modbus);
                        }

                        data.AddRange(_isServer ? response.GetRange(0xb, 120 * 2) : response.GetRange(5, 120 * 2));
                        adrLow += maxquantity;
                        quantityRecord -= maxquantity;
                    }
                    // In the last file the remainder is read on its own, and break leaves the file
                    // loop, so no progress line is logged for that final pass.
                    if (fileId + 1 == fileCount)
                    {
                        isLastFile = true;
                        response = (modbus.GetFunction14(idStation, 20, 7, 6, (byte)(fileId >> 8), (byte)(fileId), 0, adrLow, 0, (byte)quantityRecord));

                        if (worker.CancellationPending)
                        {
                            ModemSettingsForm.SavedEventLogFile = fileId;
                            ModemSettingsForm.SavedEventLog = data;
                            ModemSettingsForm.SavedRecordAddress = adrLow;
                            ModemSettingsForm.SavedQuantityRecord = quantityRecord;
                            ModemSettingsForm.SavedPercent = percent;
                            return null;
                        }

                        if (response == null ||
                            response.Count != (_isServer ? quantityRecord * 2 + 11 : quantityRecord * 2 + 7))
                        {
                            CheckResponseAtModem(modbus);
                        }
                        data.AddRange(_isServer 
                            ? response.GetRange(0xb, quantityRecord * 2) 
                            : response.GetRange(5, quantityRecord * 2));
                        break;
                    }
                    else
                    {
                        // For the other files, the remainder and the start of the next file are
                        // fetched in one call with two sub-requests (byte count 14), so every
                        // request covers 120 records. The post-increment sits inside the second
                        // sub-request's arguments, so the first sub-request still uses the current
                        // file and the counter has moved on once the call returns. For example,
                        // with 16 left: 16 records from the current file at 240 and 104 from the
                        // next file at 0.
                        if (quantityRecord != 0)
                        {
                            response = (modbus.GetFunction14(idStation, 20, 0xe, 6, (byte)(fileId >> 8), (byte)(fileId), 0, adrLow, 0, (byte)quantityRecord,
                                6, (byte)((fileId++) >> 8), (byte)(fileId), 0, 0, 0, (byte)(120 - quantityRecord)));

                            if (worker.CancellationPending)
                            {
                                // The file counter was already advanced in the request, so the
                                // file whose tail was being read is the one saved.
                                ModemSettingsForm.SavedEventLogFile = fileId - 1;
                                ModemSettingsForm.SavedEventLog = data;
                                ModemSettingsForm.SavedRecordAddress = adrLow;
                                ModemSettingsForm.SavedQuantityRecord = quantityRecord;
                                ModemSettingsForm.SavedPercent = percent;
                                return null;
                            }

                            // The combined reply is 240 record bytes plus one extra 2-byte
                            // sub-response header compared with a single request, hence 13 or 9
                            // bytes of framing.
                            if (response == null ||
                                response.Count != (_isServer ? 120 * 2 + 13 : 120 * 2 + 9))
                            {
                                CheckResponseAtModem(modbus);
                            }
                            data.AddRange(_isServer 
                                ? response.GetRange(0xb, quantityRecord * 2) 
                                : response.GetRange(5, quantityRecord * 2));
                            // The second file's records start after the first block and its
                            // sub-response header (length and reference type), 2 bytes on both
                            // paths.
                            data.AddRange(_isServer 
                                ? response.GetRange(0xb + (quantityRecord * 2) + 2, (120 - quantityRecord) * 2) 
                                : response.GetRange(5 + quantityRecord * 2 + 2, (120 - quantityRecord) * 2));
                            // The next file continues after the records already taken. In the
                            // example above, adrLow becomes 104 and 256 − 104 = 152 records
                            // remain.
                            adrLow = (byte)(120 - quantityRecord);
                            quantityRecord = 256 - adrLow;
                        }
                        else
                        {
                            // When a file ends exactly on a full request, the next file starts at
                            // record 0 with all 256 records to read.
                            fileId++;
                            adrLow = 0;
                            quantityRecord = 256;
                        }
                    }

                    // Progress is a rough estimate: 2% is added every 41 files, not computed from
                    // fileCount.
                    if ((fileId % 41) == 0)
                    {
                        AddMessageAndUpdateTimer((percent += 2) + " %\n");
                    }
                }
                AddMessageAndUpdateTimer("\nOK\n");
                Successfully = true;
                // After success the saved state is cleared, so the next run starts from the header
                // without asking to resume.
                ModemSettingsForm.SavedEventLogFile = 0;
                ModemSettingsForm.SavedEventLog = new List<byte>();
                ModemSettingsForm.SavedRecordAddress = 0;
                ModemSettingsForm.SavedQuantityRecord = 0;
                ModemSettingsForm.SavedQuantityFiles = 0;
                ModemSettingsForm.SavedPercent = 0;
                return data.ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
            // On error, the file counter has already moved on if a combined request was under way.
            // In that case the previous file is stored so that its tail is re-read; the last
            // file's remainder is read without moving on.
            ModemSettingsForm.SavedEventLogFile = 
                quantityRecord < maxquantity && !isLastFile ? (fileId - 1) : fileId;
            // The partial list is stored as it stands, including the header, so a resume appends
            // to it directly.
            ModemSettingsForm.SavedEventLog = data;
            ModemSettingsForm.SavedRecordAddress = adrLow;
            ModemSettingsForm.SavedQuantityRecord = quantityRecord;
            ModemSettingsForm.SavedPercent = percent;
            return null;
        }

        /// <summary>
        /// Reads the chronology as a compressed archive. The modem is asked to build it (request
        /// 1013 or 2013 with argument 2), status register 8 is polled until bit 0x10 is set, and
        /// the archive size is read from registers 102–103. The archive is then downloaded in
        /// 1024-byte pieces with request 1018 (2023 through the server) and decompressed. The
        /// result is a 256-byte header followed by the records, with a function-3 register block in
        /// between. The download position and received bytes are saved so an interrupted run can
        /// resume.
        /// </summary>
        private byte[] GetArchiveEventLog()
        {
            ModbusProvider modbus = _isServer ? ModemSettingsForm.server : ModemSettingsForm.Modbus;
            List<byte> response = new List<byte>();
            List<byte> data = new List<byte>();
            int quantity = -1, quantityFull = 0;
            int blockId = 0;

            try
            {
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    modbus.Connect(modemPort.Text, _baudrate);
                }

                // A saved size of −1 means nothing to resume. Resuming also skips building the
                // archive again and goes straight to the download.
                if (ModemSettingsForm.SavedArchiveEventLogSize > -1)
                {
                    if (MessageBox.Show(
                        "Вы хотите продолжить чтение журнала хронологии?\n" +
                        "В ином случае он начнет считываться заново.",
                        "Чтение хронологии...",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                    {
                        quantity = ModemSettingsForm.SavedArchiveEventLogSize;
                        quantityFull = ModemSettingsForm.SavedArchiveEventLogFullSize;
                        blockId = ModemSettingsForm.SavedBlockId;
                        data = ModemSettingsForm.SavedArchiveEventLog;
                    }
                }

                if (quantity == -1)
                {
                    // Building the archive is confirmed by a reply of 8 bytes through the server
                    // or 9 directly; any other length throws.
                    response = modbus.GetFunctionPackage1013(_isServer ? 2013 : 1013, idStation, 2);
                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    if (response == null ||
                        response.Count != (_isServer ? 8 : 9))
                    {
                        CheckResponseAtModem(modbus);
                    }

                    AddMessageAndUpdateTimer("Архивация хронологии...\n");

                    int status = 0;
                    // After a 1 s pause the status is polled every 5 s. The loop leaves only when
                    // bit 0x10 is set, on cancellation, or through an exception.
                    Thread.Sleep(1000);
                    while (status != 0x10)
                    {
                        response = modbus.GetFunction(0xfc, 3, 0, 8, 0, 1);

                        if (worker.CancellationPending)
                        {
                            return null;
                        }

                        // When connected directly, a missing status reply is not treated
                        // as an error; polling simply continues.
                        if (!_isServer)
                        {
                            // The status is read big-endian from bytes 3–4 and masked with 0x10;
                            // no length check is made on this direct path.
                            if (response != null)
                            {
                                status = ((response[3] * 256 + response[4]) & 0x10);
                            }
                            Thread.Sleep(5 * 1000);
                            continue;
                        }
                        if (response == null ||
                            response.Count != (7))
                        {
                            CheckResponseAtModem(modbus);
                        }
                        status = ((response[3] * 256 + response[4]) & 0x10);
                        Thread.Sleep(5 * 1000);
                    }
                    response = modbus.GetFunction(0xfc, 3, 0, 102, 0, 2);
                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    if (response == null ||
                        response.Count != (9))
                    {
                        CheckResponseAtModem(modbus);
                    }
                    // The size is read low word first: bytes 3–4 give the low 16 bits and bytes
                    // 5–6 the high 16. For example, 20 00 00 01 gives 0x2000 + 0x10000 = 73728
                    // bytes.
                    quantity = (response[3] << 8) + response[4] + (response[5] << 24) + (response[6] << 16);
                    quantityFull = quantity;
                    blockId = 0;

                    ModemSettingsForm.SavedArchiveEventLogSize = quantity;
                    ModemSettingsForm.SavedArchiveEventLogFullSize = quantityFull;
                    ModemSettingsForm.SavedBlockId = blockId;
                }
                AddMessageAndUpdateTimer("Чтение хронологии из памяти модема...\n");
                // Each full block is 8 KB, requested with mask 255, which selects all eight 1 KB
                // parts. For example, 20000 bytes give two full blocks (16384 bytes) and leave
                // 3616.
                while (quantity >= 8 * 1024)
                {
                    response = modbus.GetFunction202XPackage(_isServer ? 2023 : 1018, blockId, 255, 1024);
                    if (worker.CancellationPending)
                    {
                        ModemSettingsForm.SavedArchiveEventLogSize = quantity;
                        ModemSettingsForm.SavedArchiveEventLogFullSize = quantityFull;
                        ModemSettingsForm.SavedBlockId = blockId;
                        ModemSettingsForm.SavedArchiveEventLog = data;
                        return null;
                    }

                    if (response == null ||
                        response.Count != 8 * 1024)
                    {
                        CheckResponseAtModem(modbus);
                    }

                    data.AddRange(response);

                    blockId++;
                    quantity -= 8 * 1024;
                    // The percentage is the share downloaded of the full size; for example, 3616
                    // left of 20000 logs 82.
                    AddMessageAndUpdateTimer(100 - quantity * 100 / quantityFull + " %\n");
                }
                if (quantity > 0)
                {

                    // The remainder below 8 KB comes from the same block, since blockId is not
                    // advanced. First a mask with one bit per whole kilobyte is sent; for example,
                    // 3616 bytes give countNeed 3 and mask 0b111, which fetches 3072 bytes.
                    int countNeed = quantity / (1024);
                    int mask = 0;
                    for (int i = 0; i < countNeed; i++)
                    {
                        mask = mask | (1 << i);
                    }
                    if (countNeed > 0)
                    {
                        response = modbus.GetFunction202XPackage(_isServer ? 2023 : 1018, blockId, (byte)mask, 1024);
                        if (worker.CancellationPending)
                        {
                            ModemSettingsForm.SavedArchiveEventLogSize = quantity;
                            ModemSettingsForm.SavedArchiveEventLogFullSize = quantityFull;
                            ModemSettingsForm.SavedBlockId = blockId;
                            ModemSettingsForm.SavedArchiveEventLog = data;
                            return null;
                        }
                        if (response == null ||
                            response.Count != countNeed * 1024)
                        {
                            CheckResponseAtModem(modbus);
                        }

                        data.AddRange(response.GetRange(0, countNeed * 1024));
                        quantity -= countNeed * 1024;
                        AddMessageAndUpdateTimer(100 - quantity * 100 / quantityFull + " %\n");
                    }
                    if (quantity != 0)
                    {
                        // The last partial kilobyte is the next bit of the same block. Only the
                        // needed bytes of the 1024 returned are kept; 544 in the example.
                        mask = 1 << countNeed;

                        response = modbus.GetFunction202XPackage(_isServer ? 2023 : 1018, blockId, (byte)mask, 1024);
                        if (worker.CancellationPending)
                        {
                            ModemSettingsForm.SavedArchiveEventLogSize = quantity;
                            ModemSettingsForm.SavedArchiveEventLogFullSize = quantityFull;
                            ModemSettingsForm.SavedBlockId = blockId;
                            ModemSettingsForm.SavedArchiveEventLog = data;
                            return null;
                        }
                        if (response == null ||
                            response.Count != 1024)
                        {
                            CheckResponseAtModem(modbus);
                        }

                        // With quantity set to 0, a resume after a later failure skips the
                        // download entirely and only decompresses and reads the header again.
                        data.AddRange(response.GetRange(0, quantity));
                        quantity = 0;
                        
                    }
                }
                // The decompressor reads SavedDearchiveEventLog, not the local list, so the
                // archive is handed over whether or not a partial tail was read.
                ModemSettingsForm.SavedDearchiveEventLog = data;
                // The saved state stays set until the header reads succeed, so a failure in
                // decompression or in the reads below can resume without downloading again.
                ModemSettingsForm.SavedArchiveEventLogSize = quantity;
                ModemSettingsForm.SavedArchiveEventLogFullSize = quantityFull;
                ModemSettingsForm.SavedBlockId = blockId;
                ModemSettingsForm.SavedArchiveEventLog = data;


                AddMessageAndUpdateTimer("Распаковка хронологии...\n");

                var dearchiveBuffer = new BskDecompressChronologyBuffer(ModemSettingsForm.SavedDearchiveEventLog);
                // If decoding fails, null is returned without a dialog. Successfully stays false,
                // and the saved archive remains available for a retry.
                if (dearchiveBuffer.Decode() == false)
                {
                    return null;
                }

                var chron = dearchiveBuffer.Target();

                data = new List<byte>();

                AddMessageAndUpdateTimer("Чтение уставок контроллера...\n");
                for (int i = 0; i < 4; i++)
                {
                    data.Add(0);
                }
                // The header is built exactly as in GetEventLog: 4 zero bytes, parts 2 and 1, 4
                // zero bytes and part 3, padded to 256.
                response = modbus.GetFunction2BPart2Package(idStation);
                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null || response.Count != (_isServer ? 48 + 14 : 48 + 10))
                {
                    CheckResponseAtModem(modbus);
                }

                data.AddRange(_isServer ? response.GetRange(0xe, 48) : response.GetRange(8, 48));


                response = modbus.GetFunction2BPart1Package(idStation);

                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null || response.Count != (_isServer ? 36 + 14 : 36 + 10))
                {
                    CheckResponseAtModem(modbus);
                }
                data.AddRange(_isServer ? response.GetRange(0xe, 36) : response.GetRange(8, 36));

                for (int i = 0; i < 4; i++)
                {
                    data.Add(0);
                }

                response = modbus.GetFunction2BPart3Package(idStation);

                if (worker.CancellationPending)
                {
                    return null;
                }

                if (response == null || response.Count != (_isServer ? 8 + 14 : 8 + 10))
                {
                    CheckResponseAtModem(modbus);
                }

                data.AddRange(_isServer ? response.GetRange(0xe, 8) : response.GetRange(8, 8));


                for (int i = data.ToArray().Length; i < 256; i++)
                {
                    data.Add(0);
                }
                // The decompressed records are split around the function-3 register block. The
                // first (value of bytes 22–23) × 2 + 2 bytes come before it and the rest after;
                // for example, a value of 10 puts 22 bytes first. This is the size GetFunction2B
                // returns for that count, so the layout matches GetEventLog's function-4 area.
                data.AddRange(chron.GetRange(0, (data[22] * 256 + data[23]) * 2 + 2));
                data.AddRange(GetFunction2B(
                        idStation, 3, data[6] * 256 + data[7], data[10] * 256 + data[11]));
                data.AddRange(chron.GetRange((data[22] * 256 + data[23]) * 2 + 2, chron.Count - (data[22] * 256 + data[23]) * 2 - 2));


                AddMessageAndUpdateTimer("\nOK\n");
                Successfully = true;
                // On success the saved download state is reset, with −1 for the size, so the next
                // run starts a fresh archive.
                ModemSettingsForm.SavedArchiveEventLogSize = -1;
                ModemSettingsForm.SavedArchiveEventLogFullSize = 0;
                ModemSettingsForm.SavedBlockId = 0;
                ModemSettingsForm.SavedArchiveEventLog = new List<byte>();
                ModemSettingsForm.SavedDearchiveEventLog = new List<byte>();
                return data.ToArray();
            }
            catch (Exception)
            {
                MessageBox.Show(
                    "Ошибка чтения хронологии.",
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
            // After a failure the position and received bytes are saved, so the next run can offer
            // to continue the download.
            ModemSettingsForm.SavedArchiveEventLogSize = quantity;
            ModemSettingsForm.SavedArchiveEventLogFullSize = quantityFull;
            ModemSettingsForm.SavedBlockId = blockId;
            ModemSettingsForm.SavedArchiveEventLog = data;
            return null;
        }

        /// <summary>
        /// Проверка новой прошивки модема на сервере.
        /// </summary>
        private void CheckFirmware()
        {

            // Used in server mode only. The method asks the server whether newer modem firmware
            // exists and, if the user agrees, lets the server flash it while progress arrives as
            // 5-byte ASCII messages. Successfully starts false and becomes true only when the
            // finishing token arrives.
            ModbusServer server = ModemSettingsForm.server;

            List<byte> response = new List<byte>();
            string str = "";
            int iteration = 0;
            Successfully = false;
            AddMessageAndUpdateTimer("Проверка новой версии прошивки модема...\n");

            try
            {
                if (server.CheckFirmware())
                {
                    if (MessageBox.Show(
                        "Обнаружена новая версия прошивки. Обновить?",
                        "Обновление версии модема...",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                    {
                        AddMessageAndUpdateTimer("Прошивка модема...\n");

                        // A 2-character reply gives the starting percentage, and a leading "0" is
                        // dropped; for example, "07" gives 7 and "42" gives 42. A non-numeric
                        // reply throws and is reported by the catch.
                        response = server.GetResponseFirmware(2);

                        str = Encoding.ASCII.GetString(response.ToArray());

                        if (str.StartsWith("0"))
                        {
                            iteration = int.Parse(str.Substring(1, 1));
                        }
                        else
                        {
                            iteration = int.Parse(str);
                        }
                        // Only after the starting value has been read is the server told to begin
                        // flashing.
                        server.FirmwareByServer();

                        while (true)
                        {
                            // Each message is read as 5 bytes. One containing "+STEP" adds a
                            // percent, "XCPTN" ends with an error dialog, and "FNLLY" ends the
                            // loop successfully; any other message is simply read past.
                            response = server.GetResponseFirmware(5);

                            if (worker.CancellationPending)
                            {
                                server.StopFirmwareByServer();
                                return;
                            }

                            // A missing or short message ends the method with only a log line,
                            // leaving Successfully false.
                            if (response == null || response.Count != 5)
                            {
                                AddMessageAndUpdateTimer("Ошибка при прошивке модема\n");
                                return;
                            }

                            str = Encoding.ASCII.GetString(response.ToArray());

                            if (str.Contains("+STEP"))
                            {
                                AddMessageAndUpdateTimer(string.Format("{0}%\n", ++iteration));
                                continue;
                            }
                            if (str.Contains("XCPTN"))
                            {
                                MessageBox.Show(
                                    "Ошибка при прошивке модема!",
                                    "Ошибка",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop);
                                Successfully = false;
                                return;
                            }
                            if (str.Contains("FNLLY"))
                            {
                                break;
                            }
                        }

                        MessageBox.Show(
                            "Версия прошивки модема успешно обновлена.",
                            "Успешно",
                            MessageBoxButtons.OK);
                        Successfully = true;
                        return;
                    }
                    // Answering No to the update stops the server-side flashing that the check may
                    // have prepared.
                    server.StopFirmwareByServer();
                }
                else
                {
                    MessageBox.Show(
                        "Установлена актуальная версия прошивки.",
                        "Обновление версии модема...",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Question);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(
                    "Ошибка в процессе прошивки.",
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
        }

        /// <summary>
        /// Разорвать соединение.
        /// </summary>
        private void Disconnect()
        {
            // The normal hang-up path, with messages routed through ReportProgress from the worker
            // thread.
            Disconnect(false);
        }

        /// <summary>
        /// Разорвать соединение.
        /// </summary>
        private void Disconnect(bool isCanceled)
        {
            // Always uses the GSM Modbus object. Without a modem it only reopens the port.
            // Otherwise it switches the modem to command mode and sends the hang-up command,
            // logging the replies through the cancellation-aware AddMessage so it also works from
            // worker_RunWorkerCompleted.
            ModbusGsm modbus = ModemSettingsForm.Modbus;

            try
            {
                if (_adjuster.WithoutModem)
                {
                    if (modbus.IsOpen)
                    {
                        modbus.Disconnect();
                    }
                    modbus.Connect(modemPort.Text, _baudrate);
                }
                else
                {
                    string s = "";
                    AddMessage(isCanceled, "Разъединение сессии с модемом...\n");
                    // The hang-up command is sent only if the switch to command mode succeeds.
                    // Otherwise only the switch reply is logged by the line after the block.
                    if (modbus.GSMCommandSwitchToCommandMode(ref s))
                    {
                        AddMessage(isCanceled, ref s);
                        modbus.GSMCommandDisconnect(ref s);
                        AddMessage(isCanceled, ref s);
                        //Команда дисконнекта после окончания операции выводит ERROR
                        //Реакции на этот ERROR не требуется.
                        modbus.GSMGetCommandResponse(ref s, GsmTimeout.COMMAND_WAIT, ModbusGsm.GsmMsgOkerr);
                        AddMessage(isCanceled, ref s);
                    }
                    // In the success branch the ref calls above have already cleared s, so this
                    // logs nothing new.
                    AddMessage(isCanceled, ref s);
                }
                // Successfully is overwritten here even when a read ran before the hang-up, which
                // is why callers such as the GetModemSettings case combine it with their own
                // result.
                Successfully = true;
            }
            catch (Exception)
            {
                //Выводить сообщение не нужно, хоть ошибка и возникла.
                //Вывод сообщения оставляем на совести пользователя.
                Successfully = false;
            }
        }

        /// <summary>
        /// Перезапуск модема.
        /// </summary>
        private void Reset()
        {
            // Without a modem the method returns at once, although the finally block still closes
            // the port. Otherwise the port is reopened, DTR is pulsed, and the modem's reset
            // message is checked.
            ModbusGsm modbus = ModemSettingsForm.Modbus;

            try
            {
                // The early return leaves Successfully false because nothing was reset.
                if (_adjuster.WithoutModem)
                {
                    return;
                }

                if (modbus.IsOpen)
                {
                    modbus.Disconnect();
                }
                modbus.Connect(modemPort.Text, _baudrate);
                AddMessageAndUpdateTimer("Перезапуск терминала...\n");
                // DTR is toggled nine times, 200 ms low and 200 ms high, which takes about 3.6 s
                // before the reset check.
                for (int i = 0; i < 9; i++)
                {
                    modbus.Port.DtrEnable = false;
                    Thread.Sleep(200);
                    modbus.Port.DtrEnable = true;
                    Thread.Sleep(200);
                }
                string s = "";
                modbus.GSMCheckReset(ref s);
                // Only the first reset message text is looked for and logged. Success does not
                // depend on it being found.
                if (s.Contains(ModbusGsm.GsmMsgReset[0]))
                {
                    AddMessage(ModbusGsm.GsmMsgReset[0]);
                }
                Successfully = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
            finally
            {
                // The port is closed after every path, including failures and the early return.
                modbus.Disconnect();
            }
        }

        /// <summary>
        /// Отправка команды GSM модему.
        /// </summary>
        private void SendSMS()
        {
            // Sends each string in _listOfSms through the GSM link. The messages are sent one
            // after another, and the first failure stops the rest.
            ModbusGsm modbus = ModemSettingsForm.Modbus;
            //Сразу будем нумеровать начиная с 1 чтобы потом на 
            //сообщении не приходилось выполнять операцию "+1".
            short nSMS = 1;

            try
            {
                if (modbus.IsOpen)
                {
                    modbus.Disconnect();
                }
                modbus.Connect(modemPort.Text, _baudrate);
                string s = "";
                // Message format mode 0 is selected first, and nothing is sent unless that command
                // gets an accepted reply.
                modbus.GSMSendATCMGF(0);
                if (modbus.GSMGetCommandResponse(ref s, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr))
                {
                    foreach (string sms in  _listOfSms)
                    {
                        AddMessage("Сообщение №" + nSMS + " в процессе... ");
                        // There is a 1 s pause before every message after the first.
                        if (nSMS > 1)
                        {
                            Thread.Sleep(1000);
                        }
                        // Each character is converted to one byte. Convert.ToByte throws for a
                        // character above 255, and the catch reports it.
                        int len = sms.Length;
                        var bytes = new byte[len];

                        for (int i = 0; i < len; i++)
                        {
                            bytes[i] = Convert.ToByte(sms[i]);
                        }

                        // The length sent with the send command is half the string length minus
                        // one; for example, a 40-character string gives 19.
                        byte sendlen = (byte)(sms.Length / 2 - 1);
                        modbus.GSMSendATCMGS(sendlen);

                        if (modbus.GSMGetCommandResponseForSendSMS(ref s, GsmTimeout.SEND))
                        {
                            modbus.GSMSendSMSData(bytes);

                            // If the final reply is not accepted, the send is cancelled and an
                            // exception stops the remaining messages. Messages already sent stay
                            // sent.
                            if (!modbus.GSMGetCommandResponse(ref s, GsmTimeout.SEND, ModbusGsm.GsmMsgOkerr))
                            {
                                modbus.GSMSendCancel();
                                throw new Exception("Сообщение не послано.\nПопробуйте снова\n\n");
                            }
                        }
                        else
                        {
                            modbus.GSMSendCancel();
                            throw new Exception("Сообщение не послано.\nПопробуйте снова\n\n");
                        }
                        AddMessage("отправлено\n");
                        nSMS++;
                    }
                    Successfully = true;
                }
                else
                {
                    throw new Exception("Сообщение не послано.\nПопробуйте снова\n\n");
                }
            }
            catch (Exception ex)
            {
                // The error text is also appended to the log before the dialog, so it stays
                // visible in the window.
                AddMessage(ex.Message);
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                Successfully = false;
            }
        }

        /// <summary>
        /// Установить cоединение с модемом и отобразить результат
        /// </summary>
        /// <param name="isShowMessages">Истинен - если сообщения нужно отобразить.</param>
        private void Connect(bool isShowMessages)
        {
            // Opens the port and turns echo off. On 2G client links it also queries the network
            // operator. It then dials and, on direct links, waits 1.5 s and checks the controller
            // version in register 0x1A of station 0xFC. In server mode the GSM port is closed
            // again at the end.
            ModbusGsm modbus = ModemSettingsForm.Modbus;
            try
            {
                // The version string is cleared first, so a failed connect leaves no value from an
                // earlier session.
                ModbusGsm.ControllerVersion = "";
                if (modbus.IsOpen)
                {
                    modbus.Disconnect();
                }

                modbus.Connect(_port, _baudrate);
                string s = "";
                modbus.GSMCommandEcho(ref s, false);

                if (worker.CancellationPending)
                {
                    return;
                }

                AddMessage(ref s);
                if (modbus.GSMGetCommandResponse(ref s, GsmTimeout.MODEM_AT, ModbusGsm.GsmMsgOkerr))
                {
                    // The operator query is made only for a 2G modem on a client link.
                    if (_is2G && !_isServer)
                    {
                        modbus.GSMCommandCops(ref s);
                        
                        if (worker.CancellationPending)
                        {
                            return;
                        }
                        
                        AddMessage(ref s);
                        modbus.GSMGetCommandResponse(ref s, GsmTimeout.MODEM_COPS, ModbusGsm.GsmMsgOkerr);
                    }
                    AddMessage(ref s);
                    modbus.GSMCommandDialing(ref s, _phone, _isServer);
                    if (worker.CancellationPending)
                    {
                        return;
                    }
                    AddMessage(ref s);
                    // Dialing success is recognised by a different set of replies in server mode
                    // (voice dial) than on direct links.
                    if (_isServer)
                    {
                        if (modbus.GSMGetCommandResponse(ref s, GsmTimeout.MODEM_DIALING, ModbusGsm.GsmMsgVoiceDial))
                        {
                            AddMessage(ref s);

                            if (worker.CancellationPending)
                            {
                                return;
                            }

                            Successfully = true;
                        }
                        else
                        {
                            AddMessage(ref s);
                            throw new Exception("Невозможно дозвониться до модема!");
                        }
                    }
                    else
                    {
                        if (modbus.GSMGetCommandResponse(
                                ref s,
                                GsmTimeout.MODEM_DIALING,
                                ModbusGsm.GsmMsgDial))
                        {
                            AddMessage(ref s);

                            if (worker.CancellationPending)
                            {
                                return;
                            }

                            // Задержка 1500 мс
                            Stopwatch sw = new Stopwatch();
                            // The stopwatch loop spins for 1500 ms on the worker thread and does
                            // not check for cancellation while it waits.
                            sw.Start();
                            do
                            {
                            } while (sw.ElapsedMilliseconds < 1500);
                            sw.Stop();

                            //Версия = 0x1A, len =2
                            List<byte> response = new List<byte>();

                            response = modbus.GetFunction(0xFC, 3, 0x00, 0x1A, 0, 1);

                            if (worker.CancellationPending)
                            {
                                return;
                            }

                            if (response != null &&
                                response.Count > 0)
                            {
                                // The version is read big-endian from bytes 3–4; for example, 01
                                // 30 gives 0x0130, which is below the limit and is refused.
                                var vers = response[3] * 256 + response[4];
                                // Versions below 0x0131 are refused, and the connection is then
                                // hung up in the DrasavanException handler.
                                if (vers < 0x0131)
                                {
                                    AddMessage("Неправильная версия модема. Для работы нужна v3.05");
                                    throw new DrasavanException("Неправильная версия модема. Для работы нужна v3.05!");
                                }
                            }
                            else
                            {
                                AddMessage("Невозможно считать версию модема!");
                                throw new DrasavanException("Невозможно считать версию модема!");
                            }
                        }
                        else
                        {
                            AddMessage(ref s);
                            throw new Exception("Невозможно дозвониться до модема!");
                        }
                    }
                }
                else
                {
                    AddMessage(ref s);
                    throw new Exception("Модем не отвечает на команды!");
                }
                // This line is reached in both modes after a successful dial, so the server
                // branch's own success flag is set again here.
                Successfully = true;
            }
            catch (DrasavanException ex)
            {
                if (isShowMessages)
                {
                    MessageBox.Show(
                                ex.Message,
                                "Информация о ошибке",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
                // Only a version failure hangs up the established call. Other exceptions come
                // before or during dialing and are caught by the next handler without a hang-up.
                Disconnect();
                Successfully = false;
            }
            catch (Exception ex)
            {
                if (isShowMessages)
                {
                    MessageBox.Show(ex.Message,
                                    "Информация о ошибке",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                Successfully = false;
            }
            finally
            {
                // In server mode the GSM port is closed after every outcome.
                if (_isServer && modbus.IsOpen)
                {
                    modbus.Disconnect();
                }
            }
        }

        /// <summary>
        /// Событие для асинхронного выполнения операции.
        /// </summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргумент события</param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<byte> response;
            // Without a modem the history reads ask register 0x0A before their methods open the
            // port, so the port is opened for them here.
            if (_adjuster.WithoutModem && (_action == ModemActions.GetEventLog || _action == ModemActions.GetArchiveEventLog))
            {
                ModemSettingsForm.Modbus.Disconnect();
                ModemSettingsForm.Modbus.Connect(modemPort.Text, _baudrate);
            }
            // Each action runs one operation method. Read actions also hand their byte array
            // through e.Result to worker_RunWorkerCompleted.
            switch (_action)
            {
                case ModemActions.Connect:
                    Connect(true);
                    break;

                case ModemActions.Disconnect:
                    Disconnect();
                    break;

                case ModemActions.SendSms:
                    SendSMS();
                    break;

                case ModemActions.GetModemSettings:
                    e.Result = GetModemSettings();
                    if (!_isServer)
                    {
                        // On a direct link the call is hung up after the read whether or not the
                        // read worked, and Disconnect overwrites Successfully; hence the
                        // combination on the next line.
                        Disconnect();
                        // A hang-up after a failed read does not make the read a success.
                        Successfully &= e.Result != null;
                    }
                    break;

                case ModemActions.SaveModemSettings:
                    SaveModemSettings();
                    break;

                case ModemActions.Reset:
                    Reset();
                    break;

                case ModemActions.GetModemSettingsWithoutDisconnect:
                    e.Result = GetModemSettings();
                    //После запроса всех настроек телефон одним запросом из-за 
                    //провайдерных неполадок - не читает того что считалось, это нормально.
                    //Считывание возможно, но придется переделать всю логику программы с точки считывания входных 
                    //параметров. (Пусем считывает модем по фрагментам, а сервер получает
                    //неполные ответы, соответственно для чтения настроек в файл или БД
                    //нужно будет допускать нехватку одного из значений b читать ответы)
                    //поэтому пока оставим проверку после считания настроек.
                    if (e.Result != null)
                    {
                        Successfully = true;
                    }
                    break;

                case ModemActions.Firmware:
                    Firmware();
                    break;

                case ModemActions.GetLogs:
                    GetLogs();
                    break;

                case ModemActions.GetConnectionWithModem:
                    GetConnectionWithModem();
                    break;

                case ModemActions.GetEventLog:
                    response = _isServer
                                   ? ModemSettingsForm.server.GetFunction(0xfc, 3, 0, 0x0a, 0, 1)
                                   : ModemSettingsForm.Modbus.GetFunction(0xfc, 3, 0, 0x0a, 0, 1);
                    // Without the station reply, e.Result stays null and Successfully stays false.
                    // In server mode the server connection is also dropped.
                    if (response == null)
                    {
                        if (_isServer)
                        {
                            ModemSettingsForm.server.Disconnect();
                        }
                    }
                    else
                    {
                        // The station number is read from register 0x0A, and the cast keeps only
                        // the low byte of the big-endian value; for example, 00 05 gives 5. Both
                        // history readers address the controller with it.
                        idStation = (byte)((response[3]) * 256 + (response[4]));
                        e.Result = GetEventLog();
                        //Тут проверка для того, чтобы выдать ошибку
                        if (e.Result != null)
                        {
                            Successfully = true;
                        }
                    }
                    break;

                case ModemActions.GetArchiveEventLog:
                    response = _isServer
                                   ? ModemSettingsForm.server.GetFunction(0xfc, 3, 0, 0x0a, 0, 1)
                                   : ModemSettingsForm.Modbus.GetFunction(0xfc, 3, 0, 0x0a, 0, 1);
                    if (response == null)
                    {
                        if (_isServer)
                        {
                            ModemSettingsForm.server.Disconnect();
                        }
                    }
                    else
                    {
                        idStation = (byte)((response[3]) * 256 + (response[4]));
                        e.Result = GetArchiveEventLog();
                        //Тут проверка для того, чтобы выдать ошибку
                        if (e.Result != null)
                        {
                            Successfully = true;
                        }
                    }
                    break;

                case ModemActions.CheckFirmware:
                    CheckFirmware();
                    break;
            }
            // Setting e.Cancel makes RunWorkerCompleted see Cancelled. That handler reads e.Result
            // only in the non-cancelled branch, because Result throws once the operation is
            // cancelled.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Событие, вызываемое по завершению асинхронного выполнения операции
        /// </summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргументы события</param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled Connect is hung up here with Disconnect(true), which writes its log
            // directly because the worker has already finished. Any cancellation marks the
            // operation as failed.
            if (e.Cancelled)
            {
                if (_action == ModemActions.Connect)
                {
                    Disconnect(true);
                }
                Successfully = false;
            }
            else
            {
                switch (_action)
                {
                    case ModemActions.Connect:
                    case ModemActions.Disconnect:
                        break;

                    case ModemActions.GetModemSettings:
                    case ModemActions.GetModemSettingsWithoutDisconnect:
                    case ModemActions.GetConnectionWithModem:
                    case ModemActions.GetEventLog:
                    case ModemActions.GetArchiveEventLog:
                    case ModemActions.CheckFirmware:
                        // The result is copied into Data. CheckFirmware and GetConnectionWithModem
                        // never set e.Result, so for them Data becomes null.
                        byte[] result = (byte[])e.Result;
                        if (result != null)
                        {
                            Data = (byte[])result.Clone();
                        }
                        else
                        {
                            Data = null;
                        }
                        break;

                    default:
                        break;
                }
            }


            // The worker is no longer busy at this point, so the Close call passes
            // ModemStatusForm_FormClosing without being cancelled.
            if (!_userShouldCloseWindow)
            {
                Close();
            }
            else
            {
                // The close button's DialogResult is OK, so clicking it closes the modal form once
                // the user has read the log.
                bUserClose.Visible = true;
            }
        }

        /// <summary>
        /// Событие для отображения изменений в асинхронной операции
        /// </summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргумент события</param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Code 2 only refreshes a timer and carries no text, so it is skipped. Codes 0 and 1
            // are both appended.
            if (e.ProgressPercentage == 2)
            {
                return;
            }

            listOfActions.AppendText((string)e.UserState);
        }


        /// <summary>
        /// While the worker runs, closing only requests cancellation, sets the shared abort event
        /// and keeps the form open. The operation methods check CancellationPending after each
        /// request, and worker_RunWorkerCompleted later closes the form or shows the close button.
        /// </summary>
        private void ModemStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (worker.IsBusy)
            {
                worker.CancelAsync();
                Program.AbortingOperation.Set();
                e.Cancel = true;
                return;
            }
        }

        private void cbUserCloseWindow_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox can be changed while the operation runs; its value is read only when
            // the worker completes.
            _userShouldCloseWindow = cbUserCloseWindow.Checked;
        }

        /// <summary>
        /// Получение соединения с модемом через vcsd сервер.
        /// </summary>
        private void GetConnectionWithModem()
        {
            // Connects to the relay server at the fixed host and port fields. It then sends the
            // caller's own number and the target number and waits for the server's answer. Only
            // CONNECTED counts as success; every other answer becomes an error dialog.
            ModbusServer modbus = ModemSettingsForm.server;
            Successfully = false;
            try
            {
                try
                {
                    // A connection failure is rethrown with a single readable message, which
                    // replaces the original exception text.
                    modbus.Connect(_address, _addressPort);
                }
                catch (Exception)
                {
                    throw new Exception("Не удалось установить соединение с сервером.");
                }
                

                AddMessageAndUpdateTimer("Ожидание подключения БСК...\n");
                // The answer decides the outcome: a modem that did not connect in time and a modem
                // already serving another client each get their own message, and any other value
                // gets a generic one.
                switch (modbus.SendNumbersAndStayConnection(_ownphone, _phone))
                {
                    case AnswerByServer.CONNECTED:
                        Successfully = true;
                        break;

                    case AnswerByServer.NOTCONNECTED:
                        throw new Exception("Соединение не установлено (запрашиваемый модем не подключился за установленное время).");

                    case AnswerByServer.BUSY:
                        throw new Exception("Соединение не установлено (запрашиваемый модем уже работает с другим клиентом).");

                    default:
                        throw new Exception("Соединение не установлено.");
                }
            }
            catch (Exception ex)
            {
                // Successfully was set false at the start and is set true only in the CONNECTED
                // case, so every dialog here leaves it false.
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Делегат для установки текста.
        /// </summary>
        /// <param name="text">Текст</param>
        private delegate void SetTextCallback(string text);
    }
}
