#!/usr/bin/env bash
# The program prints just the Cola orders of its data, as they stand there.
if [ "$(dotnet run)" = "$(grep Cola stubs/pubs/xmltab.xml)" ]; then
    echo "1 passed, 0 failed"
else
    echo "0 passed, 1 failed"
    exit 1
fi
