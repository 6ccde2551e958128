// Two version lines of number;date;time;user;comment, which Versions lists in reverse.
1;2026-10-05;08:00;anna;tax table
2;2026-12-01;16:30;tester;new rates
