/*
 * Records user commands to a text log and plays such a log back. Handlers are registered by name
 * with a list of argument types, and RunCmd writes each call as one line before invoking its
 * handler. Replay opens a log file and a 1 ms timer reads one line per tick, echoes it to
 * CommandLog.txt, parses it by the registered types and calls the handler directly. Dialogs shown
 * during replay push their own timer with ShowDialog and pop it with CloseDialog. Every timer
 * reads from the one shared reader, so lines are consumed in file order whichever timer ticks, and
 * an open reader is the flag that turns LogCmd off and the dialog calls on.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace LanviRio
{
    /// <summary>
    /// Static command registry, logger and replay engine. Each call is logged as name(arg,arg,...)
    /// with arrays and points written as {a;b}. Replay reads those lines back on Windows Forms timers.
    /// </summary>
    class CmdCenter
    {
        /// <summary>
        /// Each entry tells _CvtStr how to turn the text of one replayed argument, taken by
        /// position, back into an object.
        /// </summary>
        public enum PARAM_TYPE { PARAM_BOOL=0, PARAM_INT, PARAM_FLOAT, PARAM_DOUBLE, PARAM_STRING, PARAM_DIALOG_RESULT, PARAM_MOUSE_BUTTONS, PARAM_ARRAY_INT, PARAM_POINT, PARAM_FILE_TYPE, PARAM_LIST_STRING};
        /// <summary>
        /// Handlers get their arguments in slot order: as passed to RunCmd when live, or as built
        /// by _SolveParams during replay, where a slot missing from the line stays null.
        /// </summary>
        public delegate void CMD_GENERIC(params object[] objs);

        /// <summary>
        /// Maps a command name to its argument types and handler; names are matched exactly against
        /// the text before '(' in a replayed line.
        /// </summary>
        private static Dictionary<string, KeyValuePair<PARAM_TYPE[], CMD_GENERIC>> _cmdMap = new Dictionary<string, KeyValuePair<PARAM_TYPE[], CMD_GENERIC>>();
        /// <summary>
        /// Non-null only from a successful Replay until _replayFinish; LogCmd, ShowDialog,
        /// CloseDialog and AbortDialog all test it.
        /// </summary>
        private static StreamReader _player = null;
        private static Timer _ProcedureTimer = null;
        /// <summary>
        /// Used as a stack of dialog timers: ShowDialog pushes, CloseDialog pops the top.
        /// </summary>
        private static List<Timer> _dialogTimerList = new List<Timer>();
        private static StreamWriter _logger = null;

        public static void RegCmd(string name, PARAM_TYPE[] paramTypes, CMD_GENERIC func)
        {
            // The log is opened on the first registration, with append off, so each run replaces
            // CommandLog.txt; if opening fails _logger stays null and every write is skipped.
            if (_logger == null)
                try {
                    _logger = new StreamWriter(DBFileBase.GetRscDir() + "CommandLog.txt", false);
                }
                catch { }
            KeyValuePair<PARAM_TYPE[], CMD_GENERIC> kv = new KeyValuePair<PARAM_TYPE[],CMD_GENERIC>(paramTypes, func);
            // The indexer replaces any earlier registration under the same name instead of
            // throwing.
            _cmdMap[name] = kv;
        }
        public static void UnregCmd(string name)
        {
            _cmdMap.Remove(name);
        }
        public static void RunCmd(string name, params object[] objs)
        {
            KeyValuePair<PARAM_TYPE[], CMD_GENERIC> kv;
            // A name that is not registered is neither logged nor run.
            if (!_cmdMap.TryGetValue(name, out kv))
                return;
            // The line is written before the handler runs, so commands issued from inside the
            // handler appear after it in the log.
            LogCmd(name, objs);
            kv.Value(objs);
        }

        public static void LogCmd(string name, params object[] objs)
        {
            // During replay nothing is written here; _Execute echoes the replayed lines instead,
            // which keeps them from appearing twice.
            if (_player != null)
                return;
            // For example, a name "X" with arguments "label_Ab" and Point(10,20) becomes
            // "X(label_Ab,{10;20})", and an int[] {1,2,3} is written "{1;2;3}".
            string logStr = name + "(";
            for (int i = 0; i < objs.Length; i++)
            {
                // Types are matched exactly, so only int[], Point and List<string> get the braced
                // form; anything else goes through ToString, which writes an enum as its member
                // name for Enum.Parse to read back and a bool as "True" or "False" for bool.Parse.
                if (objs[i].GetType() == typeof(int[]))
                {
                    int[] rect = (int[])objs[i];
                    string objStr = "{";
                    for (int j = 0; j < rect.Length; j++)
                    {
                        objStr += rect[j].ToString();
                        if (j != rect.Length - 1)
                            objStr += ";";
                    }
                    objStr += "}";
                    logStr += objStr;
                }
                else if (objs[i].GetType() == typeof(Point))
                {
                    Point p = (Point)objs[i];
                    string objStr = "{";
                    objStr += p.X.ToString();
                    objStr += ";";
                    objStr += p.Y.ToString();
                    objStr += "}";
                    logStr += objStr;
                }
                else if (objs[i].GetType() == typeof(List<string>))
                {
                    List<string> lis = (List<string>)objs[i];
                    string objStr = "{";
                    for (int j = 0; j < lis.Count; j++)
                    {
                        objStr += lis[j];
                        if (j != lis.Count - 1)
                            objStr += ";";
                    }
                    objStr += "}";
                    logStr += objStr;
                }
                else
                    logStr += objs[i].ToString();
                if (i != objs.Length - 1)
                    logStr += ",";
            }
            logStr += ")";
            if (_logger != null)
            {
                _logger.WriteLine(logStr);
                // Flushing after every line keeps the file complete up to the last command even if
                // the writer is never closed.
                _logger.Flush();
            }
        }

        /// <summary>
        /// Commands run one line per timer tick. An interval of 1 ms means in practice lines run at
        /// the message loop's own pace.
        /// </summary>
        public static void Replay(string cmdFile)
        {
            // If the file cannot be opened, replay stays off and no timer is started.
            try
            {
                _player = new StreamReader(cmdFile);
            }catch
            {
                _player = null;
                return;
            }
            _ProcedureTimer = new Timer();
            _ProcedureTimer.Tick += TimerCallbackProcedure;
            _ProcedureTimer.Interval = 1;
            _ProcedureTimer.Start();
        }

        public static bool IsReplay()
        {
            // True only while a replay file is open, from Replay until its last line has been
            // read.
            return _player != null;
        }

        /// <summary>
        /// Outside replay this does nothing; during replay each shown dialog gets its own timer so
        /// lines keep being read while it is displayed.
        /// </summary>
        public static void ShowDialog()
        {
            if (_player == null)
                return;
            Timer dialogTimer = new Timer();
            dialogTimer.Tick += TimerCallbackDialog;
            dialogTimer.Interval = 1;
            dialogTimer.Start();
            _dialogTimerList.Add(dialogTimer);
        }
        public static void CloseDialog()
        {
            if (_player == null)
                return;
            // Stops and removes the newest timer, so calls must pair with ShowDialog in reverse
            // order.
            _dialogTimerList.Last().Stop();
            _dialogTimerList.RemoveAt(_dialogTimerList.Count - 1);
        }
        public static void AbortDialog()
        {
            if (_player == null)
                return;
            // Stops the newest timer but leaves it in the list; _replayFinish clears it later.
            _dialogTimerList.Last().Stop();
        }

        private static void TimerCallbackProcedure(Object sender, EventArgs args)
        {
            string cmdLine;
            // The end of the file ends the whole replay.
            if ((cmdLine = _player.ReadLine()) != null)
            {
                _Execute(cmdLine);
            }
            else
            {
                _replayFinish();
            }
        }

        private static void TimerCallbackDialog(Object sender, EventArgs args)
        {
            string cmdLine;
            // This reads the same reader as the procedure timer, so the next line goes to
            // whichever timer ticks next.
            if ((cmdLine = _player.ReadLine()) != null)
            {
                _Execute(cmdLine);
            }
            else
            {
                Timer timer = (Timer)sender;
                timer.Stop();
                // The stopped timer is removed only if it is on top; _replayFinish clears the list
                // either way.
                if(_dialogTimerList.Last() == timer)
                    _dialogTimerList.RemoveAt(_dialogTimerList.Count - 1);
                _replayFinish();
            }
        }

        private static void _replayFinish()
        {
            // Setting _player to null also turns LogCmd back on.
            _player.Close();
            _player = null;
            _ProcedureTimer.Stop();
            _ProcedureTimer = null;
            // Dialogs still open keep their timers, which would read the closed file.
            foreach (Timer dialogTimer in _dialogTimerList)
                dialogTimer.Stop();
            _dialogTimerList.Clear();
        }

        /// <summary>
        /// Closing the writer ends logging; LogCmd and _Execute still test only for null before
        /// writing.
        /// </summary>
        public static void FlushCmdFile()
        {
            if(_logger != null)
                _logger.Close();
        }

        private static void _Execute(string cmdLine)
        {
            // Every line read is echoed, including comments and lines that are not run, so the new
            // log mirrors the replayed file.
            if (_logger != null)
            {
                _logger.WriteLine(cmdLine);
                _logger.Flush();
            }
            // Lines starting with '#', empty lines and lines without '(' are echoed to the log but
            // never executed.
            if (cmdLine.Length == 0 || cmdLine[0] == '#')
                return;
            int index = cmdLine.IndexOf('(');
            if (index < 0)
                return;
            // For "X(label_Ab,{10;20})" the name is "X" and the argument text is
            // "label_Ab,{10;20})".
            string cmdName = cmdLine.Substring(0, index);
            KeyValuePair<PARAM_TYPE[], CMD_GENERIC> kv;
            // Names not registered at this moment, such as commands of a dialog not yet shown, are
            // skipped.
            if (!_cmdMap.TryGetValue(cmdName, out kv))
                return;
            string paramLine = cmdLine.Substring(index + 1);
            object[] objs = _SolveParams(kv.Key, paramLine);
            kv.Value(objs);
        }

        private static object[] _SolveParams(PARAM_TYPE[] types, string paramLine)
        {
            // Splitting on ',' and ')' gives "label_Ab" and "{10;20}"; braced values use ';'
            // inside so they stay one part, and a call with no arguments, "X()", gives no parts at
            // all. Empty parts are dropped, so an empty argument moves the later ones one slot
            // left.
            string[] paramsStr = paramLine.Split(new char[] { ',', ')' }, StringSplitOptions.RemoveEmptyEntries);
            // The array is sized by the registered types, so arguments missing from the line stay
            // null, and parts beyond them (a string argument that held a comma) are left out.
            object[] byteObjs = new object[types.Length];
            for (int i = 0; i < paramsStr.Length && i < types.Length; i++)
            {
                // Each part is converted by the type registered at the same position.
                byteObjs[i] = _CvtStr(types[i], paramsStr[i]);
            }
            return byteObjs;
        }

        private static object _CvtStr(PARAM_TYPE type, string param)
        {
            // A scalar or enum that fails to parse becomes a default value (false, 0, Cancel,
            // None, FILE_UNKNOW) instead of stopping the replay.
            switch (type)
            {
                case PARAM_TYPE.PARAM_BOOL:
                    bool b;
                    try{
                        b = bool.Parse(param);
                    }catch{
                        b = false;
                    }
                    return b;
                case PARAM_TYPE.PARAM_INT:
                    int i;
                    try{
                        i = int.Parse(param);
                    }catch{
                        i = 0;
                    }
                    return i;
                case PARAM_TYPE.PARAM_FLOAT:
                    float f;
                    try{
                        f = float.Parse(param);
                    }catch{
                        f = 0;
                    }
                    return f;
                case PARAM_TYPE.PARAM_DOUBLE:
                    double d;
                    try{
                        d = double.Parse(param);
                    }catch{
                        d = 0;
                    }
                    return d;
                case PARAM_TYPE.PARAM_STRING:
                    return param;
                case PARAM_TYPE.PARAM_DIALOG_RESULT:
                    DialogResult result;
                    try{
                        result = (DialogResult)Enum.Parse(typeof(DialogResult), param);
                    }catch{
                        result = DialogResult.Cancel;
                    }
                    return result;
                case PARAM_TYPE.PARAM_MOUSE_BUTTONS:
                    MouseButtons mb;
                    try{
                        mb = (MouseButtons)Enum.Parse(typeof(MouseButtons), param);
                    }catch{
                        mb = MouseButtons.None;
                    }
                    return mb;
                case PARAM_TYPE.PARAM_ARRAY_INT:
                    // Braces and ';' are separators, so "{1;2;3}" yields 1, 2, 3 and "{}" an empty
                    // array.
                    string[] strs = param.Split(new char[] { '{', ';', '}' }, StringSplitOptions.RemoveEmptyEntries);
                    int[] r = new int[strs.Length];
                    for (int j = 0; j < strs.Length; j++)
                        r[j] = int.Parse(strs[j]);
                    return r;
                case PARAM_TYPE.PARAM_POINT:
                    Point p = new Point();
                    strs = param.Split(new char[] { '{', ';', '}' }, StringSplitOptions.RemoveEmptyEntries);
                    // Anything other than exactly two numbers leaves the point at (0,0).
                    if (strs.Length == 2)
                    {
                        p.X = int.Parse(strs[0]);
                        p.Y = int.Parse(strs[1]);
                    }
                    return p;
                case PARAM_TYPE.PARAM_FILE_TYPE:
                    FileType ft;
                    try
                    {
                        ft = (FileType)Enum.Parse(typeof(FileType), param);
                    }
                    catch
                    {
                        ft = FileType.FILE_UNKNOW;
                    }
                    return ft;
                case PARAM_TYPE.PARAM_LIST_STRING:
                    // Empty items are dropped, so "{a;;b}" gives a list of two.
                    strs = param.Split(new char[] { '{', ';', '}' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> lis = new List<string>();
                    for (int j = 0; j < strs.Length; j++)
                        lis.Add(strs[j]);
                    return lis;
            }
            // Reached only for a type with no case above.
            return null;
        }
    }
}
