/*
 * Plays the cities chain game at the console: the player names a city, and the program answers
 * with a random listed city that starts with the last letter of the player's city. Main first
 * reads names until one is in the list, then loops without end, taking only names that start with
 * the last letter of the program's previous answer. FindAnswer keeps the same letter rule for the
 * program's side. Both sides step back one letter when a name ends in the soft sign ь.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConsoleApp4
{
    class Program
    {
        /// <summary>
        /// Wraps the city list so that Main and FindAnswer share it through a ref parameter.
        /// </summary>
        struct variables
        {
            /// <summary>
            /// Names begin with a capital, so every letter test lowercases a name's first character
            /// before comparing it with the lowercase ending of another name.
            /// </summary>
            public string[] cities;
        }
        static void Main(string[] args)
        {

            variables Variables;
            Variables.cities = new string[] {"Архангельск", "Абакан", "Армянск", "Алушта", "Алупка", "Анапа",
                "Белгород", "Волгоград", "Воркута", "Вельск",
                "Грозный", "Гагарин", "Геленджик", "Донецк", "Джанкой",
                "Екатеринбург", "Евпатория", "Жигулевск", "Жуков", "Железногорск", "Железноводск", "Зеленоград",
                "Забайкальск", "Иркутск", "Йошкар-Ола",
                "Калининград", "Краснодар", "Красноярск", "Калуга", "Керчь", "Качканар", "Кисловодск", "Кемерово",
                "Липецк",
                "Москва", "Магадан", "Мурманск",
                "Норильск", "Набережный Челны", "Нижний Новгород", "Новороссийск", "Новосибирск",
                "Оренбург", "Орёл",
                "Павлово", "Пермь", "Петропавловск-Камчатский",
                "Ростов-на-Дону", "Ростов Великий",
                "Саратов", "Санкт-Петербург", "Самара", "Симферополь", "Севастополь", "Судак", "Ставрополь",
                "Томск", "Тверь", "Тула",
                "Таганрог", "Тамбов",
                "Ульяновск", "Улан-Удэ", "Уфа",
                "Феодосия", "Хабаровск", "Ханты-Мансийск",
                "Химки",
                "Цимлянск", "Чита", "Чебоксары", "Черкесск", "Челябинск",
                "Шлиссельбург", "Щёлкино",
                "Ыб",
                "Энгельс", "Элиста",
                "Южно-Сахалинск", "Южно-Курильск",
                "Ялта", "Якутск", "Ярославль"};

            string CityName;
            string LastAnswer;
            do
            {
                Console.Write("Введите город: ");
                CityName = Console.ReadLine();
                // The first city has no letter to match yet, so it skips the chain check.
                // A name not in the list is no answer to go on from: the first city is asked again.
                LastAnswer = FindAnswer(CityName, ref Variables);
                Console.WriteLine(LastAnswer);
            }
            while (CityName != null && !Variables.cities.Contains(CityName));

            // The game has no exit of its own, and LastAnswer only changes when the player gives a
            // listed city.
            while (true)
            {

                Console.Write("Введите город: ");
                CityName = Console.ReadLine();

                // Takes a name whose lowercased first letter equals the last letter of the
                // previous answer and which is not that answer repeated.
                if (CityName.Length > 0 && (Convert.ToChar(CityName.ToLower()[0]) == LastAnswer[LastAnswer.Length-1]) && (CityName != LastAnswer))
                {
                   
                        // A name not in the list gets the message, and the chain goes on from the last answer.
                        string Answer = FindAnswer(CityName, ref Variables);
                        Console.WriteLine(Answer);
                        if (Variables.cities.Contains(CityName)) LastAnswer = Answer;
                }

                else if(CityName.Length > 0 && Convert.ToChar(LastAnswer[LastAnswer.Length - 1]) == '\u044c' && Convert.ToChar(CityName.ToLower()[0]) == LastAnswer[LastAnswer.Length - 2] && CityName != LastAnswer)
                {
                    
                        // When the previous answer ends in ь, the letter before it is the one to
                        // match: after Пермь, a name must start with м.
                        string Answer = FindAnswer(CityName, ref Variables);
                        Console.WriteLine(Answer);
                        if (Variables.cities.Contains(CityName)) LastAnswer = Answer;
                }

               
                

                else
                {
                    
                    // Any other input, an empty line included, is refused, and the previous answer
                    // still stands.
                    Console.WriteLine("Не тот город!");
                    
                }




            }


        }

        /// <summary>
        /// Returns a random listed city that starts with the last letter of ct, or with the letter
        /// before it when ct ends in ь, and a fixed message when ct is not in the list. For Москва,
        /// every city starting with а qualifies, among them Анапа and Алушта.
        /// </summary>
        static string FindAnswer(string ct, ref variables Variables)
        {
            if (Variables.cities.Contains(ct))
            {
                
                List<String> cities = new List<String>();
                foreach (String i in Variables.cities)
                {
                    // When ct ends in ь, only this branch can match, since no listed name starts
                    // with ь.
                    if ((Convert.ToChar(ct[ct.Length - 1]) == '\u044c') && (Convert.ToChar(i.ToLower()[0]) == ct[ct.Length - 2]))
                    {
                        cities.Add(i);
                    }

                    else if (Convert.ToChar(i.ToLower()[0]) == ct[ct.Length-1])
                    {
                        cities.Add(i);
                    }

                }

                // A city that starts with its own last letter, as Анапа, is not answered with itself.
                cities.Remove(ct);

                // Next(cities.Count) gives an index from zero up to Count minus one, so each
                // remaining candidate is equally likely.
                return cities[new Random().Next(cities.Count)];
            }

           
         
            return "Нет такого города!";
        }

      


        
    }
}
