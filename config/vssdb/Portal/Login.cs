// One version line, split at semicolons into number, date, time, user, comment.
1;2026-09-12;10:10;tester;login form
