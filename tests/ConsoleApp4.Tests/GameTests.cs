using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ConsoleApp4.Tests
{
    // One class, as every test plays through the one console.
    public class GameTests
    {
        // Types the lines into Program.Main and returns what it printed after each prompt.
        static string[] Play(params string[] lines)
        {
            var main = Type.GetType("ConsoleApp4.Program, ConsoleApp4")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var output = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(output);
            // Main has no exit: at the end of the input ReadLine returns null and Main throws.
            Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));
            return output.ToString().Split("Введите город: ", StringSplitOptions.RemoveEmptyEntries)
                .Select(answer => answer.Trim()).ToArray();
        }

        [Fact]
        public void FirstCityIsAnswered()
        {
            Assert.Equal(new[] { "Липецк" }, Play("Орёл"));
            Assert.Equal(new[] { "Липецк" }, Play("Ярославль"));
            var abakan = Play("Абакан")[0];
            Assert.StartsWith("Н", abakan);
            Assert.NotEqual("Нет такого города!", abakan);
            Assert.StartsWith("К", Play("Черкесск")[0]);
        }

        [Fact]
        public void ChainRejectsWrongLetterAndEmptyLineAndGoesOn()
        {
            var answers = Play("Орёл", "Тула", "", "Калуга");
            Assert.Equal(new[] { "Липецк", "Не тот город!", "Не тот город!" }, answers.Take(3));
            Assert.StartsWith("А", answers[3]);
        }

        [Fact]
        public void NameNotInListIsRefused()
        {
            Assert.Equal(new[] { "Нет такого города!", "Липецк" }, Play("москва", "Орёл"));
            // After the message the chain goes on from the last answer, Липецк.
            var answers = Play("Орёл", "Курск", "Калуга");
            Assert.Equal(new[] { "Липецк", "Нет такого города!" }, answers.Take(2));
            Assert.StartsWith("А", answers[2]);
        }

        [Fact]
        public void ProgramsOwnAnswerCannotBeRepeated()
        {
            // Анапа starts and ends with 'а', so after Калуга only the repeat rule refuses it.
            for (int game = 0; game < 200; game++)
            {
                var answers = Play("Калуга", "Анапа");
                if (answers[0] != "Анапа") continue;
                Assert.Equal("Не тот город!", answers[1]);
                return;
            }
            Assert.Fail("Анапа was never the answer to Калуга");
        }

        [Fact]
        public void AfterAnswerEndingInSoftSignTheLetterBeforeItCounts()
        {
            // Феодосия is answered at random; Липецк follows only Ярославль.
            for (int game = 0; game < 200; game++)
            {
                var answers = Play("Феодосия", "Липецк");
                Assert.Contains(answers[0], new[] { "Ялта", "Якутск", "Ярославль" });
                if (answers[0] != "Ярославль")
                {
                    Assert.Equal("Не тот город!", answers[1]);
                    continue;
                }
                Assert.StartsWith("К", answers[1]);
                return;
            }
            Assert.Fail("Ярославль was never the answer to Феодосия");
        }
    }
}
