/*
 * Gives the program one static logging entry point, Log.As. It forwards each Debug, Info and Error
 * call to every logger registered through Install, in registration order. With no logger
 * installed, calls do nothing.
 */
using System;
using System.Collections.Generic;

namespace Turbo {
    public class Log {
        private static readonly AggregateLogger logger = new AggregateLogger();

        public static ILog As { get { return logger; } }

        /// <summary>
        /// Installing the same logger twice makes it receive each message twice.
        /// </summary>
        public static void Install(ILog logger) {
            Log.logger.Add(logger);
        }

        private class AggregateLogger : ILog {
            private readonly List<ILog> loggers = new List<ILog>();

            public void Add(ILog logger) {
                loggers.Add(logger);
            }

            public void Debug(string msg) {
                foreach (var logger in loggers) {
                    logger.Debug(msg);
                }
            }

            public void Info(string msg) {
                foreach (var logger in loggers) {
                    logger.Info(msg);
                }
            }

            public void Error(string msg, Exception e) {
                foreach (var logger in loggers) {
                    logger.Error(msg, e);
                }
            }
        }
    }
}
