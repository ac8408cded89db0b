/*
 * Binds emscripten runtime C functions for Unity WebGL through P/Invoke. DllImport("__Internal")
 * looks each entry point up inside the built program, not in a separate library, so the calls only
 * resolve where the emscripten runtime is linked in. Most bindings carry a Conditional attribute.
 * The compiler drops every call to such a method, including the evaluation of its arguments,
 * unless ENABLE_EMSCRIPTEN_API is defined, or ENABLE_EMSCRIPTEN_TRACE for the trace group. C#
 * allows Conditional only on void methods, so bindings that return a value always stay in.
 * Delegates handed to native code must stay referenced from managed code while native code may
 * still call them, or the garbage collector can collect them.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Ixvirex
{
    namespace WebGL
    {
        /// <summary>
        /// Each method is named after its C function minus the emscripten_ prefix, and each
        /// EntryPoint gives the exact native symbol.
        /// </summary>
        public static class emscripten
        {
            /// <summary>
            /// Evaluates the string as JavaScript in the page. When the call is stripped, whatever
            /// the script would have done simply doesn't happen, and no error is raised.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_run_script")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void run_script(string script);

            /// <summary>
            /// Evaluates the script and returns its result as an int. It returns a value, so it
            /// can't be Conditional and runs in every build.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_run_script_int")]
            public static extern int run_script_int(string script);

            /// <summary>
            /// Returns a value, so this is not Conditional and every call compiles in all builds.
            /// The runtime owns and reuses the returned buffer: copy it out with
            /// Marshal.PtrToStringAnsi before the next call, and never free it.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_run_script_string")]
            public static extern IntPtr run_script_string(string script);

            /// <summary>
            /// Schedules the script to run after millis milliseconds, and the call returns at once.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_async_run_script")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void async_run_script(string script, int millis);

            /// <summary>
            /// No-argument callback used for script load results and the plain main loop.
            /// </summary>
            public delegate void em_callback_func();

            /// <summary>
            /// Callback that receives a single string from native code.
            /// </summary>
            public delegate void em_str_callback_func(string str);

            /// <summary>
            /// Loads a script file asynchronously and later calls onload or onerror. Both delegates
            /// have to outlive this call, so keep references to them until one of them fires.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_async_load_script")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void async_load_script(string script, em_callback_func onload, em_callback_func onerror);

            /// <summary>
            /// Installs func as the per-frame main loop, and an fps of 0 or less follows the
            /// browser's animation frames. A nonzero simulate_infinite_loop makes the call not
            /// return normally, so code after it in the same method doesn't run.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_set_main_loop")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void set_main_loop(em_callback_func func, int fps, int simulate_infinite_loop);

            /// <summary>
            /// Callback that gets back the arg pointer it was registered with, unchanged.
            /// </summary>
            public delegate void em_arg_callback_func(IntPtr arg);

            /// <summary>
            /// Same as set_main_loop, but passes arg to func on every iteration.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_set_main_loop_arg")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void set_main_loop_arg(em_arg_callback_func func, IntPtr arg, int fps, int simulate_infinite_loop);

            /// <summary>
            /// Changes how main loop iterations are scheduled and returns 0 on success. Because it
            /// returns a value, it stays unconditional.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_set_main_loop_timing")]
            public static extern int set_main_loop_timing(int mode, int value);

            /// <summary>
            /// Queues func(arg) to run before the next main loop iteration, holding that iteration
            /// until it finishes. Counted blockers feed the progress total set by
            /// set_main_loop_expected_blockers.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_push_main_loop_blocker")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void push_main_loop_blocker(em_arg_callback_func func, IntPtr arg);

            /// <summary>
            /// Works like push_main_loop_blocker, but the blocker doesn't count toward that
            /// progress total.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_push_uncounted_main_loop_blocker")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void push_uncounted_main_loop_blocker(em_arg_callback_func func, IntPtr arg);

            /// <summary>
            /// Stops iterations until resume_main_loop is called, while keeping the loop
            /// registered.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_pause_main_loop")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void pause_main_loop();

            [DllImport("__Internal", EntryPoint = "emscripten_resume_main_loop")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void resume_main_loop();

            /// <summary>
            /// Removes the main loop entirely, after which a new one can be installed.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_cancel_main_loop")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void cancel_main_loop();

            /// <summary>
            /// Writes the mode and value into the two int locations the pointers address, for
            /// example memory from Marshal.AllocHGlobal(sizeof(int)). A stripped call writes
            /// nothing, so initialize that memory before reading it.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_get_main_loop_timing")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void get_main_loop_timing(IntPtr mode, IntPtr value);

            /// <summary>
            /// Sets how many counted blockers are about to be pushed. With 4 expected, progress is
            /// then reported out of 4.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_set_main_loop_expected_blockers")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void set_main_loop_expected_blockers(int num);

            /// <summary>
            /// Calls func(arg) once after millis milliseconds; a negative millis waits for the next
            /// animation frame.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_async_call")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void async_call(em_arg_callback_func func, IntPtr arg, int millis);

            /// <summary>
            /// Returns the device pixel ratio. At 2.0, a canvas 800 CSS pixels wide covers 1600
            /// device pixels.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_get_device_pixel_ratio")]
            public static extern double get_device_pixel_ratio();

            /// <summary>
            /// Returns a high-resolution time in milliseconds as a double. Only the difference
            /// between two readings has meaning: 1523.4 − 1506.7 = 16.7 ms, about one frame at 60
            /// fps.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_get_now")]
            public static extern double get_now();

            /// <summary>
            /// Returns a pseudo-random float from 0 inclusive to 1 exclusive.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_random")]
            public static extern float random();

            /// <summary>
            /// Ends the current call stack but leaves the runtime and its registered callbacks
            /// alive, so code after it doesn't run.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_exit_with_live_runtime")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void exit_with_live_runtime();

            /// <summary>
            /// Shuts the runtime down with status as its exit code.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_force_exit")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void force_exit(int status);

            [DllImport("__Internal", EntryPoint = "emscripten_hide_mouse")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void hide_mouse();

            /// <summary>
            /// Resizes the canvas to width by height pixels.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_set_canvas_size")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void set_canvas_size(int width, int height);

            /// <summary>
            /// Writes width, height and a fullscreen flag into three int locations. As with
            /// get_main_loop_timing, a stripped call leaves them unwritten.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_get_canvas_size")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void get_canvas_size(IntPtr width, IntPtr height, IntPtr isFullscreen);

            /// <summary>
            /// Reads entry file_id from the IndexedDB database db_name. On success, onload gets arg
            /// back along with a pointer to size bytes, which Marshal.Copy(data, buffer, 0, size)
            /// copies into a managed array. On failure, onerror gets only arg.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_idb_async_load")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void idb_async_load([MarshalAs(UnmanagedType.LPStr)] string db_name, [MarshalAs(UnmanagedType.LPStr)] string file_id, IntPtr arg, em_async_wget_onload_func onload, em_arg_callback_func onerror);

            /// <summary>
            /// arg is the value passed to the load call, data points at the loaded bytes and size
            /// is how many there are.
            /// </summary>
            public delegate void em_async_wget_onload_func(IntPtr arg, IntPtr data, int size);

            /// <summary>
            /// Stores num bytes from data under file_id. SizeParamIndex = 3 names the zero-based
            /// parameter that holds the array length (db_name, file_id, data, num), which makes num
            /// the count used when data is marshalled.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_idb_async_store")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void idb_async_store([MarshalAs(UnmanagedType.LPStr)] string db_name, [MarshalAs(UnmanagedType.LPStr)] string file_id, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] data, int num, IntPtr arg, em_arg_callback_func onstore, em_arg_callback_func onerror);

            /// <summary>
            /// Deletes file_id from db_name, then calls ondelete or onerror with arg.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_idb_async_delete")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void idb_async_delete([MarshalAs(UnmanagedType.LPStr)] string db_name, [MarshalAs(UnmanagedType.LPStr)] string file_id, IntPtr arg, em_arg_callback_func ondelete, em_arg_callback_func onerror);

            /// <summary>
            /// exists is nonzero when the entry is present and 0 when it is not.
            /// </summary>
            public delegate void em_idb_exists_func(IntPtr arg, int exists);

            /// <summary>
            /// Checks whether file_id is stored in db_name without loading it, and reports the
            /// result through oncheck.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_idb_async_exists")]
            [Conditional("ENABLE_EMSCRIPTEN_API")]
            public static extern void idb_async_exists([MarshalAs(UnmanagedType.LPStr)] string db_name, [MarshalAs(UnmanagedType.LPStr)] string file_id, IntPtr arg, em_idb_exists_func oncheck, em_arg_callback_func onerror);

            /// <summary>
            /// The trace bindings depend on ENABLE_EMSCRIPTEN_TRACE, a different symbol, so
            /// defining only ENABLE_EMSCRIPTEN_API leaves every trace call out. This call gives the
            /// collector URL that receives trace data and the name of the application being traced.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_configure")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_configure(string collector_url, string application);

            /// <summary>
            /// Alternative to trace_configure that targets another trace consumer and takes no
            /// collector URL.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_configure_for_google_wtf")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_configure_for_google_wtf();

            /// <summary>
            /// Switches recording on or off after tracing has been configured.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_set_enabled")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_set_enabled(bool enabled);

            [DllImport("__Internal", EntryPoint = "emscripten_trace_set_session_username")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_set_session_username(string username);

            /// <summary>
            /// trace_record_frame_start and trace_record_frame_end bracket a single frame, so each
            /// start pairs with the next end.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_record_frame_start")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_record_frame_start();

            [DllImport("__Internal", EntryPoint = "emscripten_trace_record_frame_end")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_record_frame_end();

            /// <summary>
            /// Logs message under the given channel name.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_log_message")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_log_message(string channel, string message);

            /// <summary>
            /// Places a named marker at the current point in the trace.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_mark")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_mark(string message);

            [DllImport("__Internal", EntryPoint = "emscripten_trace_report_error")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_report_error(string error);

            /// <summary>
            /// Records a block of size bytes at address. size is an int, so a single call can't
            /// describe more than int.MaxValue bytes.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_record_allocation")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_record_allocation(IntPtr address, int size);

            /// <summary>
            /// Records that the block at old_address now lives at new_address with the new size.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_record_reallocation")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_record_reallocation(IntPtr old_address, IntPtr new_address, int size);

            /// <summary>
            /// Records that the block at address was freed, closing what trace_record_allocation
            /// opened for it.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_record_free")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_record_free(IntPtr address);

            /// <summary>
            /// Tags the block at address with a type name.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_annotate_address_type")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_annotate_address_type(IntPtr address, string type);

            /// <summary>
            /// Attaches an extra storage size to the block at address.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_associate_storage_size")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_associate_storage_size(IntPtr address, int size);

            /// <summary>
            /// Asks the runtime to report its memory layout, and trace_report_off_heap_data does
            /// the same for data outside the heap.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_report_memory_layout")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_report_memory_layout();

            [DllImport("__Internal", EntryPoint = "emscripten_trace_report_off_heap_data")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_report_off_heap_data();

            /// <summary>
            /// Contexts nest: each trace_enter_context pairs with a later trace_exit_context, which
            /// closes the innermost open one.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_enter_context")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_enter_context(string name);

            [DllImport("__Internal", EntryPoint = "emscripten_trace_exit_context")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_exit_context();

            /// <summary>
            /// Opens a task with an id and a name. trace_task_suspend and trace_task_resume mark
            /// pauses within it, and trace_task_end closes it.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_task_start")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_task_start(int task_id, string name);

            /// <summary>
            /// Attaches a key and value to the current task.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_task_associate_data")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_task_associate_data(string key, string value);

            [DllImport("__Internal", EntryPoint = "emscripten_trace_task_suspend")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_task_suspend(string explanation);

            /// <summary>
            /// Resumes the task identified by task_id, with an explanation recorded in the trace.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_task_resume")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_task_resume(int task_id, string explanation);

            [DllImport("__Internal", EntryPoint = "emscripten_trace_task_end")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_task_end();

            /// <summary>
            /// Ends the tracing session.
            /// </summary>
            [DllImport("__Internal", EntryPoint = "emscripten_trace_close")]
            [Conditional("ENABLE_EMSCRIPTEN_TRACE")]
            public static extern void trace_close();

        }
    }
}
